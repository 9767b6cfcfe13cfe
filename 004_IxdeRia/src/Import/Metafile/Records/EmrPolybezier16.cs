namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Draws Bezier curves with 16-bit points.
	/// </summary>
	public class EmrPolybezier16 : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
