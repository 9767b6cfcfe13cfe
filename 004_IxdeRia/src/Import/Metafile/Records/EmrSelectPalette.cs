namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Selects a palette.
	/// </summary>
	public class EmrSelectPalette : RecordHandler
	{
		public EmrSelectPalette() : base(48, "EMR_SELECTPALETTE")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			// Colours are read as RGB values, so palettes are not used.
		}
	}
}
