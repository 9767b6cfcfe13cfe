namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Sets the mapping mode.
	/// </summary>
	public class EmrSetMapMode : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
