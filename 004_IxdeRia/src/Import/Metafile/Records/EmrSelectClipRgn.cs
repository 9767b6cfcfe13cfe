namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Selects a clip region.
	/// </summary>
	public class EmrSelectClipRgn : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
