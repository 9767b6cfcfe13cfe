using System.Text;

namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Draws WMF text: y, x, the length, the options, a rectangle when the options clip or
	/// fill, then the characters.
	/// </summary>
	public class MetaExtTextOut : RecordHandler
	{
		public const int META_EXTTEXTOUT = 0x0A32;
		private const int ETO_OPAQUE_OR_CLIPPED = 0x0006;
		public MetaExtTextOut() : base(META_EXTTEXTOUT, "META_EXTTEXTOUT")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			int y = ReadShort();
			int x = ReadShort();
			byte[] vText = new byte[ReadShort()];
			int vOptions = ReadShort();
			RectangleI vRect = new RectangleI();
			if ((vOptions & ETO_OPAQUE_OR_CLIPPED) != 0) {
				vRect = new RectangleI(ReadShort(), ReadShort(), ReadShort(), ReadShort());
			}
			ReadBytes(vText);
			Surface.ExtTextOut(x, y, Encoding.Latin1.GetString(vText), vOptions, vRect, null);
		}
	}
}
