/*
 * Reads a Windows metafile record by record and passes each recognised record to the handler for
 * its function number. The records come after an optional placeable header and the metafile
 * header. Each record holds its size in 16-bit words as a 32-bit value, followed by a 16-bit
 * function. The remaining count is set from the size, so FinishRecord skips whatever the handler
 * leaves unread. Handlers are given the size in bytes.
 */
using System.Collections.Generic;
using System.Collections.Generic;
using System.IO;
using IxdeRia.Import.Metafile.Records;
namespace IxdeRia.Import.Metafile
{
	public class WMFParser : MetafileParser
	{
		/// <summary>
		/// Keyed by function number; functions with no entry are skipped.
		/// </summary>
		private readonly Dictionary<int, RecordHandler> handlers;
		private int count;
		/// <summary>
		/// Function 0 marks the end record.
		/// </summary>
		private const int META_EOF = 0;
		private const int PLACEABLE_KEY = unchecked((int)0x9AC6CDD7);
		public WMFParser(Stream aInputStream, GDISurface aSurface) : base(aInputStream, aSurface)
		{
			handlers = new Dictionary<int, RecordHandler>();
			foreach (RecordHandler vHandler in new RecordHandler[] {
				new MetaPoint(MetaPoint.META_SETWINDOWORG, "META_SETWINDOWORG"),
				new MetaPoint(MetaPoint.META_SETWINDOWEXT, "META_SETWINDOWEXT"),
				new MetaPoint(MetaPoint.META_SETVIEWPORTORG, "META_SETVIEWPORTORG"),
				new MetaPoint(MetaPoint.META_SETVIEWPORTEXT, "META_SETVIEWPORTEXT"),
				new MetaPoint(MetaPoint.META_LINETO, "META_LINETO"),
				new MetaPoint(MetaPoint.META_MOVETO, "META_MOVETO"),
				new MetaShape(MetaShape.META_ELLIPSE, "META_ELLIPSE"),
				new MetaShape(MetaShape.META_RECTANGLE, "META_RECTANGLE"),
				new MetaShape(MetaShape.META_ROUNDRECT, "META_ROUNDRECT"),
				new MetaPoly(MetaPoly.META_POLYGON, "META_POLYGON"),
				new MetaPoly(MetaPoly.META_POLYLINE, "META_POLYLINE"),
				new MetaPoly(MetaPoly.META_POLYPOLYGON, "META_POLYPOLYGON"),
				new MetaObject(MetaObject.META_CREATEPALETTE, "META_CREATEPALETTE"),
				new MetaObject(MetaObject.META_SELECTOBJECT, "META_SELECTOBJECT"),
				new MetaObject(MetaObject.META_DIBCREATEPATTERNBRUSH, "META_DIBCREATEPATTERNBRUSH"),
				new MetaObject(MetaObject.META_DELETEOBJECT, "META_DELETEOBJECT"),
				new MetaObject(MetaObject.META_CREATEPATTERNBRUSH, "META_CREATEPATTERNBRUSH"),
				new MetaObject(MetaObject.META_CREATEPENINDIRECT, "META_CREATEPENINDIRECT"),
				new MetaObject(MetaObject.META_CREATEFONTINDIRECT, "META_CREATEFONTINDIRECT"),
				new MetaObject(MetaObject.META_CREATEBRUSHINDIRECT, "META_CREATEBRUSHINDIRECT"),
				new MetaObject(MetaObject.META_CREATEREGION, "META_CREATEREGION"),
				new MetaDc(MetaDc.META_SAVEDC, "META_SAVEDC"),
				new MetaDc(MetaDc.META_RESTOREDC, "META_RESTOREDC"),
				new MetaExtTextOut() }) {
				RegisterHandler(vHandler);
			}
		}

        private void RegisterHandler(RecordHandler aHandler)
        {
            // A later handler for the same function replaces an earlier one.
            handlers[aHandler.Type] = aHandler;
        }

        /// <summary>
        /// An optional placeable header, then the metafile header, whose second word is its size
        /// in words. Neither holds anything needed to draw.
        /// </summary>
        private void ReadFileHeader()
        {
            int vFirst = ReadInt();
            // With the placeable key, 18 more bytes of that header are skipped and the first 32
            // bits of the metafile header are read.
            if (vFirst == PLACEABLE_KEY) {
                SkipBytes(18);
                vFirst = ReadInt();
            }
            // The high 16 bits give the header size in words; the 4 bytes already read are
            // subtracted, e.g. 9 words gives 18 bytes and skips 14.
            SkipBytes((vFirst >> 16) * 2 - 4);
        }

        public virtual void ReadAll()
        {
            ReadFileHeader();
            while (ReadNext()) {
            }
        }

		/// <summary>
		/// Reads one record (its size in words, then its function) and hands it to its handler;
		/// records without one are skipped. False at the end-of-file record.
		/// </summary>
		public override bool ReadNext()
		{
			int vSize = ReadInt();
			// The mask keeps functions that have the top bit set positive, in the range 0 to
			// 65535.
			int vType = ReadShort() & 0xFFFF;
			// The 3 words already read (size and function) are taken off; e.g. a 5-word record
			// leaves 4 bytes.
			SetRemainsShorts(vSize - 3);
			if (vType == META_EOF) {
				return false;
			}
			RecordHandler vHandler;
			if (handlers.TryGetValue(vType, out vHandler)) {
				if (Trace) {
					vHandler.WriteTrace();
				}
				// Sizes are passed on in bytes, twice the word count.
				vHandler.HandleRecord(this, handler, vSize * 2);
				vHandler.Parse(vSize * 2, Trace);
			}
			FinishRecord();
			count++;
			return true;
		}
	}
}
