namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Draws an ellipse.
	/// </summary>
	public class EmrEllipse : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
