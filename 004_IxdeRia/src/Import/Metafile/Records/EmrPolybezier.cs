/*
 * Skips the 16-byte bounds, reads the point count and the 32-bit points, and draws them as Bézier
 * curves.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrPolybezier : RecordHandler
	{
		public EmrPolybezier() : base(2, "EMR_POLYBEZIER")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			SkipBytes(16);
			Surface.Polybezier(ReadPoints(ReadInt(), false));
		}
	}
}
