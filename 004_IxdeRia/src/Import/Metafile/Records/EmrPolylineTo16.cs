namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Draws a polyline from the current point, 16-bit.
	/// </summary>
	public class EmrPolylineTo16 : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
