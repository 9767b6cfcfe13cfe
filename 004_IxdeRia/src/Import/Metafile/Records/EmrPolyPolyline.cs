/*
 * Draws each point list of a 32-bit poly-polyline record as its own polyline, one Polyline call
 * each.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrPolyPolyline : RecordHandler
	{
		public EmrPolyPolyline() : base(7, "EMR_POLYPOLYLINE")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			foreach (PointS[] vPoints in ReadPolyPoints(false)) {
				Surface.Polyline(vPoints);
			}
		}
	}
}
