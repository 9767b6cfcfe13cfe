namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Draws Unicode text.
	/// </summary>
	public class EmrExtTextOutW : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
