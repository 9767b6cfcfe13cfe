namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Draws several polylines.
	/// </summary>
	public class EmrPolyPolyline : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
