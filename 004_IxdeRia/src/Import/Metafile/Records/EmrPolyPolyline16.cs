namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Draws several polylines with 16-bit points.
	/// </summary>
	public class EmrPolyPolyline16 : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
