namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Changes the world transform.
	/// </summary>
	public class EmrModifyWorldTransform : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
