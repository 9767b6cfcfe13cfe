/*
 * Reads the bounding rectangle and has the surface draw an ellipse in it.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrEllipse : RecordHandler
	{
		public EmrEllipse() : base(42, "EMR_ELLIPSE")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			Surface.Ellipse(ReadRectangle());
		}
	}
}
