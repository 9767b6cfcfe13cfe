namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Sets the background color.
	/// </summary>
	public class EmrSetBkColor : RecordHandler
	{
		public EmrSetBkColor() : base(25, "EMR_SETBKCOLOR")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			// Figures have no text or hatch background, so the colour is not kept.
		}
	}
}
