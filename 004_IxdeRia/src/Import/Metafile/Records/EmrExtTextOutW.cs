using System.Text;

namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Draws Unicode text.
	/// </summary>
	public class EmrExtTextOutW : RecordHandler
	{
		public EmrExtTextOutW() : base(84, "EMR_EXTTEXTOUTW")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			SkipBytes(16);
			// Graphics mode 1 (compatible) scales the text; the two scale factors follow.
			bool vScale = ReadInt() == 1;
			SkipBytes(8);
			PointS vPoint = ReadPoints(1, false)[0];
			int vChars = ReadInt();
			int vOffset = ReadInt();
			int vOptions = ReadInt();
			RectangleI vRect = ReadRectangle();
			// The string lies at its offset from the start of the record; the 72 bytes up to the
			// offset of the spacing array are read so far.
			SkipBytes(vOffset - 72);
			byte[] vText = new byte[vChars * 2];
			ReadBytes(vText);
			Surface.ExtTextOutW(vPoint, Encoding.Unicode.GetString(vText), vOptions, vScale, vRect.Bottom - vRect.Top, vRect.Right - vRect.Left);
		}
	}
}
