namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Draws several polygons with 16-bit points.
	/// </summary>
	public class EmrPolyPolygon16 : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
