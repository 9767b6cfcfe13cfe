namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Creates a brush object.
	/// </summary>
	public class EmrCreateBrushIndirect : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
