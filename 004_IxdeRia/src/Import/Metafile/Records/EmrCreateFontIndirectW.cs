namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Creates a font object.
	/// </summary>
	public class EmrCreateFontIndirectW : RecordHandler
	{
		public override void Parse(int aSize, bool aTrace)
		{
		}
	}
}
