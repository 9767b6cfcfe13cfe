namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Restores a saved device context state.
	/// </summary>
	public class EmrRestoreDc : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
