/*
 * Reads an enhanced metafile record by record and passes each recognised record to the handler
 * registered for its type. After the header, every record starts with a 32-bit type and a 32-bit
 * byte size. The size sets the parser's remaining-bytes count, each handler reads what it needs,
 * and FinishRecord skips whatever is left, so the next read lands on the next record. Handlers
 * receive the parser and the surface through HandleRecord before Parse reads.
 */
using System.Collections.Generic;
using System.Collections.Generic;
using System.IO;
using IxdeRia.Import.Metafile.Records;

namespace IxdeRia.Import.Metafile
{
	public class EMFParser : MetafileParser
	{
		/// <summary>
		/// Keyed by record type; records whose type has no entry are skipped.
		/// </summary>
		private readonly Dictionary<int, RecordHandler> handlers;
		private int count;
		/// <summary>
		/// The record type that ends ReadAll.
		/// </summary>
		private const int EMR_EOF = 14;
		public EMFParser(Stream aInputStream, GDISurface aSurface) : base(aInputStream, aSurface)
		{
			handlers = new Dictionary<int, RecordHandler>();
			foreach (RecordHandler vHandler in new RecordHandler[] {
				new EmrPolybezier(), new EmrPolygon(), new EmrPolyline(), new EmrPolybezierTo(), new EmrPolylineTo(),
				new EmrPolyPolyline(), new EmrPolyPolygon(), new EmrSetMapMode(), new EmrSetBkMode(), new EmrSetBkColor(),
				new EmrMoveToEx(), new EmrRestoreDc(), new EmrSetWorldTransform(), new EmrModifyWorldTransform(),
				new EmrSelectObject(), new EmrCreatePen(), new EmrCreateBrushIndirect(), new EmrDeleteObject(),
				new EmrEllipse(), new EmrRectangle(), new EmrRoundRect(), new EmrSelectPalette(), new EmrLineTo(),
				new EmrGdiComment(), new EmrSelectClipRgn(), new EmrCreateFontIndirectW(), new EmrExtTextOutA(),
				new EmrExtTextOutW(), new EmrPolybezier16(), new EmrPolygon16(), new EmrPolyline16(),
				new EmrPolybezierTo16(), new EmrPolylineTo16(), new EmrPolyPolyline16(), new EmrPolyPolygon16(),
				new EmrExtCreatePen(),
				new EmrSetWindowViewport(EmrSetWindowViewport.EMR_SETWINDOWEXTEX, "EMR_SETWINDOWEXTEX"),
				new EmrSetWindowViewport(EmrSetWindowViewport.EMR_SETWINDOWORGEX, "EMR_SETWINDOWORGEX"),
				new EmrSetWindowViewport(EmrSetWindowViewport.EMR_SETVIEWPORTEXTEX, "EMR_SETVIEWPORTEXTEX"),
				new EmrSetWindowViewport(EmrSetWindowViewport.EMR_SETVIEWPORTORGEX, "EMR_SETVIEWPORTORGEX"),
				new EmrSimpleRecord(EmrSimpleRecord.EMR_SAVEDC, "EMR_SAVEDC"),
				new EmrSimpleRecord(EmrSimpleRecord.EMR_BEGINPATH, "EMR_BEGINPATH"),
				new EmrSimpleRecord(EmrSimpleRecord.EMR_ENDPATH, "EMR_ENDPATH"),
				new EmrSimpleRecord(EmrSimpleRecord.EMR_CLOSEFIGURE, "EMR_CLOSEFIGURE"),
				new EmrSimpleRecord(EmrSimpleRecord.EMR_FILLPATH, "EMR_FILLPATH"),
				new EmrSimpleRecord(EmrSimpleRecord.EMR_STROKEANDFILLPATH, "EMR_STROKEANDFILLPATH"),
				new EmrSimpleRecord(EmrSimpleRecord.EMR_STROKEPATH, "EMR_STROKEPATH"),
				new EmrSimpleRecord(EmrSimpleRecord.EMR_ABORTPATH, "EMR_ABORTPATH") }) {
				RegisterHandler(vHandler);
			}
		}

        private void RegisterHandler(RecordHandler aHandler)
        {
            // The indexer replaces a handler already registered for the same type instead of
            // throwing.
            handlers[aHandler.Type] = aHandler;
        }

        /// <summary>
        /// The header is the first record; nothing in it is needed to draw.
        /// </summary>
        private void ReadFileHeader()
        {
            // The header's type is read and dropped.
            ReadInt();
            // The header's size minus the 8 bytes already read is skipped; e.g. a size of 108
            // skips 100.
            SetRemainbytes(ReadInt() - 8);
            FinishRecord();
        }

        public virtual void ReadAll()
        {
            ReadFileHeader();
            while (ReadNext()) {
            }
        }

		/// <summary>
		/// Reads one record and hands it to its handler; records without one are skipped. False
		/// at the end-of-file record.
		/// </summary>
		public override bool ReadNext()
		{
			int vType = ReadInt();
			int vSize = ReadInt();
			SetRemainbytes(vSize - 8);
			// Returns before FinishRecord, so the end record's body is left unread.
			if (vType == EMR_EOF) {
				return false;
			}
			RecordHandler vHandler;
			if (handlers.TryGetValue(vType, out vHandler)) {
				if (Trace) {
					vHandler.WriteTrace();
				}
				// Must come before Parse, which reads through the Parser and Surface set here.
				vHandler.HandleRecord(this, handler, vSize);
				vHandler.Parse(vSize, Trace);
			}
			// A handler that reads past the size leaves a negative count, and then nothing is
			// skipped.
			FinishRecord();
			count++;
			return true;
		}
	}
}
