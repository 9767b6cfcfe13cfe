/*
 * Skips the 16-byte bounds, reads the count and the 16-bit points, and draws a closed polygon.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrPolygon16 : RecordHandler
	{
		public EmrPolygon16() : base(86, "EMR_POLYGON16")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			SkipBytes(16);
			Surface.Polygon(ReadPoints(ReadInt(), true));
		}
	}
}
