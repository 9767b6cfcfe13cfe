/*
 * Reads the table index, the brush style and its colour, and puts a GDIBrush at that index in the
 * object table.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrCreateBrushIndirect : RecordHandler
	{
		public EmrCreateBrushIndirect() : base(39, "EMR_CREATEBRUSHINDIRECT")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			int vIndex = ReadInt();
			int vStyle = ReadInt();
			Parser.AddObject(vIndex, new GDIBrush(vStyle, ReadColor()));
		}
	}
}
