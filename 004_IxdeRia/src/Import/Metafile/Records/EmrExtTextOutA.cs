using System.Text;

namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Draws ANSI text.
	/// </summary>
	public class EmrExtTextOutA : RecordHandler
	{
		public EmrExtTextOutA() : base(83, "EMR_EXTTEXTOUTA")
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
			byte[] vText = new byte[vChars];
			ReadBytes(vText);
			Surface.ExtTextOutA(vPoint, Encoding.Latin1.GetString(vText), vOptions, vScale, vRect.Bottom - vRect.Top, vRect.Right - vRect.Left);
		}
	}
}
