namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Sets the current point.
	/// </summary>
	public class EmrMoveToEx : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
