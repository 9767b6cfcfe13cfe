namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Draws a polygon with 16-bit points.
	/// </summary>
	public class EmrPolygon16 : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
