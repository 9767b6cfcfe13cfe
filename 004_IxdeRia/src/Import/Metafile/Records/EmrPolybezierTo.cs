/*
 * Skips the bounds, reads the count and the 32-bit points, and continues Bézier curves from the
 * current point.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrPolybezierTo : RecordHandler
	{
		public EmrPolybezierTo() : base(5, "EMR_POLYBEZIERTO")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			SkipBytes(16);
			Surface.PolybezierTo(ReadPoints(ReadInt(), false));
		}
	}
}
