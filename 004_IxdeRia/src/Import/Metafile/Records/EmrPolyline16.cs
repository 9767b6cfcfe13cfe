namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Draws a polyline with 16-bit points.
	/// </summary>
	public class EmrPolyline16 : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
