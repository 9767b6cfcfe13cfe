namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Draws a line to a point.
	/// </summary>
	public class EmrLineTo : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
