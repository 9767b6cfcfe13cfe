/*
 * Reads the index, style and width, drops the next 32-bit value, then reads the colour and stores
 * the pen.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrCreatePen : RecordHandler
	{
		public EmrCreatePen() : base(38, "EMR_CREATEPEN")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			int vIndex = ReadInt();
			int vStyle = ReadInt();
			int vWidth = ReadInt();
			ReadInt();
			Parser.AddObject(vIndex, new GDIPen(vStyle, vWidth, ReadColor()));
		}
	}
}
