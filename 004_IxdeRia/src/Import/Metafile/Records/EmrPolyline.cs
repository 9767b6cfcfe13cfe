/*
 * Skips the 16-byte bounds, reads the count and the 32-bit points, and draws an open polyline.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrPolyline : RecordHandler
	{
		public EmrPolyline() : base(4, "EMR_POLYLINE")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			SkipBytes(16);
			Surface.Polyline(ReadPoints(ReadInt(), false));
		}
	}
}
