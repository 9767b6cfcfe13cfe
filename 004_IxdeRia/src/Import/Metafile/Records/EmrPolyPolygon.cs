/*
 * Draws each point list of a 32-bit poly-polygon record as its own polygon, one Polygon call each.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrPolyPolygon : RecordHandler
	{
		public EmrPolyPolygon() : base(8, "EMR_POLYPOLYGON")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			foreach (PointS[] vPoints in ReadPolyPoints(false)) {
				Surface.Polygon(vPoints);
			}
		}
	}
}
