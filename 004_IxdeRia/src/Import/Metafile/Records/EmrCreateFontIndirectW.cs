namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// Creates a font object.
	/// </summary>
	public class EmrCreateFontIndirectW : RecordHandler
	{
		public EmrCreateFontIndirectW() : base(82, "EMR_EXTCREATEFONTINDIRECTW")
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			// The surface draws text in one fixed font; the font only takes its place in the table.
			Parser.AddObject(ReadInt(), new GDIObject());
		}
	}
}
