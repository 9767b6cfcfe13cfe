namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// A WMF record holding one point, y before x: move to, line to, and the window and
	/// viewport origins and extents.
	/// </summary>
	public class MetaPoint : RecordHandler
	{
		public const int META_SETWINDOWORG = 0x020B;
		public const int META_SETWINDOWEXT = 0x020C;
		public const int META_SETVIEWPORTORG = 0x020D;
		public const int META_SETVIEWPORTEXT = 0x020E;
		public const int META_LINETO = 0x0213;
		public const int META_MOVETO = 0x0214;
		public MetaPoint(int aType, string aName) : base(aType, aName)
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			int y = ReadShort();
			int x = ReadShort();
			switch (Type) {
			case META_SETWINDOWORG: Surface.SetWindowOrg(x, y); break;
			case META_SETWINDOWEXT: Surface.SetWindowExt(x, y); break;
			case META_SETVIEWPORTORG: Surface.SetViewportOrg(x, y); break;
			case META_SETVIEWPORTEXT: Surface.SetViewportExt(x, y); break;
			case META_LINETO: Surface.LineTo(new PointS(x, y)); break;
			case META_MOVETO: Surface.MoveTo(new PointS(x, y)); break;
			}
		}
	}
}
