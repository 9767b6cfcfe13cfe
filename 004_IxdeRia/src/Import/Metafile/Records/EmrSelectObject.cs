namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Selects an object by index.
	/// </summary>
	public class EmrSelectObject : RecordHandler
	{
		public EmrSelectObject() : base(37, "EMR_SELECTOBJECT")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			int vIndex = ReadInt();
			// Stock object handles have the top bit set.
			if (vIndex < 0) {
				Surface.SelectStockObject(vIndex);
			}
			else {
				Surface.SelectObject(Parser.GetObject(vIndex));
			}
		}
	}
}
