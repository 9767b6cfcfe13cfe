namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Draws Bezier curves.
	/// </summary>
	public class EmrPolybezier : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
