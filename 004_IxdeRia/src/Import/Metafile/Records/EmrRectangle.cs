namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Draws a rectangle.
	/// </summary>
	public class EmrRectangle : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
