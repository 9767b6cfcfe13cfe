namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Sets the mapping mode.
	/// </summary>
	public class EmrSetMapMode : RecordHandler
	{
		public EmrSetMapMode() : base(17, "EMR_SETMAPMODE")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			// The mapping follows the window and viewport records; the mode itself is not kept.
		}
	}
}
