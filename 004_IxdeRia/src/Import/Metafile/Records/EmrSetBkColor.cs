namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Sets the background color.
	/// </summary>
	public class EmrSetBkColor : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
