/*
 * Skips the 16-byte bounds, reads the count and the 16-bit points, and draws them as Bézier
 * curves.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrPolybezier16 : RecordHandler
	{
		public EmrPolybezier16() : base(85, "EMR_POLYBEZIER16")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			SkipBytes(16);
			Surface.Polybezier(ReadPoints(ReadInt(), true));
		}
	}
}
