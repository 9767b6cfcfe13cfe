/*
 * Reads left, top, right and bottom, and has the surface draw a rectangle.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrRectangle : RecordHandler
	{
		public EmrRectangle() : base(43, "EMR_RECTANGLE")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			Surface.Rectangle(ReadRectangle());
		}
	}
}
