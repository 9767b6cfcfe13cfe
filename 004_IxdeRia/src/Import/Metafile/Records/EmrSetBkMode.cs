namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Sets the background mode.
	/// </summary>
	public class EmrSetBkMode : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
