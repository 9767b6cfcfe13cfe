namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Draws a polygon.
	/// </summary>
	public class EmrPolygon : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
