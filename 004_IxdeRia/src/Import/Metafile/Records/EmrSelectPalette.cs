namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Selects a palette.
	/// </summary>
	public class EmrSelectPalette : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
