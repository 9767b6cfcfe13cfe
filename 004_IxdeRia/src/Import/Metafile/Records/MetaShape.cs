namespace IxdeRia.Import.Metafile.Records
{
	/// <summary>
	/// A WMF rectangle, ellipse or rounded rectangle; the edges come bottom, right, top, left,
	/// after the corner height and width of a rounded rectangle.
	/// </summary>
	public class MetaShape : RecordHandler
	{
		public const int META_ELLIPSE = 0x0418;
		public const int META_RECTANGLE = 0x041B;
		public const int META_ROUNDRECT = 0x061C;
		public MetaShape(int aType, string aName) : base(aType, aName)
		{
		}

		public override void Parse(int aSize, bool aTrace)
		{
			PointS vCorner = new PointS();
			if (Type == META_ROUNDRECT) {
				vCorner.Y = ReadShort();
				vCorner.X = ReadShort();
			}
			int vBottom = ReadShort();
			int vRight = ReadShort();
			int vTop = ReadShort();
			RectangleI vRect = new RectangleI(ReadShort(), vTop, vRight, vBottom);
			switch (Type) {
			case META_ELLIPSE: Surface.Ellipse(vRect); break;
			case META_RECTANGLE: Surface.Rectangle(vRect); break;
			case META_ROUNDRECT: Surface.RoundRectangle(vRect, vCorner); break;
			}
		}
	}
}
