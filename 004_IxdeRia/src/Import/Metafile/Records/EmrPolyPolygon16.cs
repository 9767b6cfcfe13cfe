/*
 * Draws each point list of a 16-bit poly-polygon record as its own polygon; the counts are still
 * 32-bit.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrPolyPolygon16 : RecordHandler
	{
		public EmrPolyPolygon16() : base(91, "EMR_POLYPOLYGON16")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			foreach (PointS[] vPoints in ReadPolyPoints(true)) {
				Surface.Polygon(vPoints);
			}
		}
	}
}
