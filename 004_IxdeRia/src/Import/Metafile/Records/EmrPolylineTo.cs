/*
 * Skips the 16-byte bounds, reads the count and the 32-bit points, and draws lines on from the
 * current point.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrPolylineTo : RecordHandler
	{
		public EmrPolylineTo() : base(6, "EMR_POLYLINETO")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			SkipBytes(16);
			Surface.PolylineTo(ReadPoints(ReadInt(), false));
		}
	}
}
