namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Creates an extended pen.
	/// </summary>
	public class EmrExtCreatePen : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
