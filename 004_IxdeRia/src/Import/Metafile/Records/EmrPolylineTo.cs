namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Draws a polyline from the current point.
	/// </summary>
	public class EmrPolylineTo : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
