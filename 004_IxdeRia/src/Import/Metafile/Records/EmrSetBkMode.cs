namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Sets the background mode.
	/// </summary>
	public class EmrSetBkMode : RecordHandler
	{
		public EmrSetBkMode() : base(18, "EMR_SETBKMODE")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			// Figures have no text or hatch background, so the mode is not kept.
		}
	}
}
