namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Creates an extended pen.
	/// </summary>
	public class EmrExtCreatePen : RecordHandler
	{
		public EmrExtCreatePen() : base(95, "EMR_EXTCREATEPEN")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			int vIndex = ReadInt();
			// The bitmap offsets and sizes of a pattern pen.
			SkipBytes(16);
			int vStyle = ReadInt();
			int vWidth = ReadInt();
			ReadInt();
			Parser.AddObject(vIndex, new GDIPen(vStyle, vWidth, ReadColor()));
		}
	}
}
