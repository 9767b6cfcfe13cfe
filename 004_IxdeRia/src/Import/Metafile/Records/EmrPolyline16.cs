/*
 * Skips the 16-byte bounds, reads the count and the 16-bit points, and draws an open polyline.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrPolyline16 : RecordHandler
	{
		public EmrPolyline16() : base(87, "EMR_POLYLINE16")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			SkipBytes(16);
			Surface.Polyline(ReadPoints(ReadInt(), true));
		}
	}
}
