namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Draws several polygons.
	/// </summary>
	public class EmrPolyPolygon : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
