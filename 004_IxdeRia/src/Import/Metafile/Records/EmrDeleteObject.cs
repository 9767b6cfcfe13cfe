namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Removes an object by its index.
	/// </summary>
	public class EmrDeleteObject : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
