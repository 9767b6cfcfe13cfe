namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Draws a rounded rectangle.
	/// </summary>
	public class EmrRoundRect : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
