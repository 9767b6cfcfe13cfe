/*
 * Skips the 16-byte bounds, reads the count and the 16-bit points, and continues Bézier curves
 * from the current point.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrPolybezierTo16 : RecordHandler
	{
		public EmrPolybezierTo16() : base(88, "EMR_POLYBEZIERTO16")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			SkipBytes(16);
			Surface.PolybezierTo(ReadPoints(ReadInt(), true));
		}
	}
}
