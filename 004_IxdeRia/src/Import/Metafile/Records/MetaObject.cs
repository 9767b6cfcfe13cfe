namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// A WMF record that creates, selects or deletes an object. A new object takes the first
	/// free place in the object table; objects the surface does not use keep their place as
	/// plain GDIObjects.
	/// </summary>
	public class MetaObject : RecordHandler
	{
		public const int META_CREATEPALETTE = 0x00F7;
		public const int META_SELECTOBJECT = 0x012D;
		public const int META_DIBCREATEPATTERNBRUSH = 0x0142;
		public const int META_DELETEOBJECT = 0x01F0;
		public const int META_CREATEPATTERNBRUSH = 0x01F9;
		public const int META_CREATEPENINDIRECT = 0x02FA;
		public const int META_CREATEFONTINDIRECT = 0x02FB;
		public const int META_CREATEBRUSHINDIRECT = 0x02FC;
		public const int META_CREATEREGION = 0x06FF;
		public MetaObject(int aType, string aName) : base(aType, aName)
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			switch (Type) {
			case META_SELECTOBJECT:
				Surface.SelectObject(Parser.GetObject(ReadShort()));
				break;
			case META_DELETEOBJECT:
				Parser.DeleteObject(ReadShort());
				break;
			case META_CREATEPENINDIRECT:
				int vStyle = ReadShort();
				int vWidth = ReadShort();
				ReadShort();
				Parser.AddObject(-1, new GDIPen(vStyle, vWidth, ReadColor()));
				break;
			case META_CREATEBRUSHINDIRECT:
				vStyle = ReadShort();
				Parser.AddObject(-1, new GDIBrush(vStyle, ReadColor()));
				break;
			default:
				Parser.AddObject(-1, new GDIObject());
				break;
			}
		}
	}
}
