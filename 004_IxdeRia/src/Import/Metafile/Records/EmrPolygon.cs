/*
 * Skips the 16-byte bounds, reads the count and the 32-bit points, and draws a closed polygon.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrPolygon : RecordHandler
	{
		public EmrPolygon() : base(3, "EMR_POLYGON")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			SkipBytes(16);
			Surface.Polygon(ReadPoints(ReadInt(), false));
		}
	}
}
