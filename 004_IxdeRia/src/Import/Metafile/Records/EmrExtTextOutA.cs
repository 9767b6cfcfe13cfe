namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Draws ANSI text.
	/// </summary>
	public class EmrExtTextOutA : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
