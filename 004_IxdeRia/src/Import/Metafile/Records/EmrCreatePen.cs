namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Creates a pen object.
	/// </summary>
	public class EmrCreatePen : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
