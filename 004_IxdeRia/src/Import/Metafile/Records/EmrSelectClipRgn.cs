namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Selects a clip region.
	/// </summary>
	public class EmrSelectClipRgn : RecordHandler
	{
		public EmrSelectClipRgn() : base(75, "EMR_EXTSELECTCLIPRGN")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			// Figures are not clipped, so the region is not kept.
		}
	}
}
