/*
 * Skips the 16-byte bounds, reads the count and the 16-bit points, and draws lines on from the
 * current point.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrPolylineTo16 : RecordHandler
	{
		public EmrPolylineTo16() : base(89, "EMR_POLYLINETO16")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			SkipBytes(16);
			Surface.PolylineTo(ReadPoints(ReadInt(), true));
		}
	}
}
