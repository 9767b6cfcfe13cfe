namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Selects an object by index.
	/// </summary>
	public class EmrSelectObject : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
