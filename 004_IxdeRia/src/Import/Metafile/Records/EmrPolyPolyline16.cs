/*
 * Draws each point list of a 16-bit poly-polyline record as its own polyline; the counts are still
 * read as 32-bit.
 */
namespace IxdeRia.Import.Metafile.Records
{
	public class EmrPolyPolyline16 : RecordHandler
	{
		public EmrPolyPolyline16() : base(90, "EMR_POLYPOLYLINE16")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			foreach (PointS[] vPoints in ReadPolyPoints(true)) {
				Surface.Polyline(vPoints);
			}
		}
	}
}
