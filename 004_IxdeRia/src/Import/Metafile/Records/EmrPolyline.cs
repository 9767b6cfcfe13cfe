namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Draws a polyline.
	/// </summary>
	public class EmrPolyline : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
