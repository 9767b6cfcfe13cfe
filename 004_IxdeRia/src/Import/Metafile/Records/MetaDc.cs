namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Saves or restores the WMF device context state.
	/// </summary>
	public class MetaDc : RecordHandler
	{
		public const int META_SAVEDC = 0x001E;
		public const int META_RESTOREDC = 0x0127;
		public MetaDc(int aType, string aName) : base(aType, aName)
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			if (Type == META_SAVEDC) {
				Surface.SaveDc();
			}
			else {
				Surface.RestoreDc(ReadShort());
			}
		}
	}
}
