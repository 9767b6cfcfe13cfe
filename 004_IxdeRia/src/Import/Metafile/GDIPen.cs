using IxdeRia.Graphics;

namespace IxdeRia.Import.Metafile
{
	/// <summary>
	/// A pen: its style bits hold the dash style, the end cap and the join.
	/// </summary>
	public class GDIPen : GDIObject
	{
		public const int PS_DASH = 1;
		public const int PS_DOT = 2;
		public const int PS_DASHDOT = 3;
		public const int PS_DASHDOTDOT = 4;
		public const int PS_NULL = 5;
		public const int PS_STYLE_MASK = 0x0F;
		public const int PS_ENDCAP_SQUARE = 0x0100;
		public const int PS_ENDCAP_FLAT = 0x0200;
		public const int PS_ENDCAP_MASK = 0x0F00;
		public const int PS_JOIN_BEVEL = 0x1000;
		public const int PS_JOIN_MITER = 0x2000;
		public const int PS_JOIN_MASK = 0xF000;
		public readonly int Style;
		public readonly int Width;
		public readonly EWColor Color;

		public GDIPen(int aStyle, int aWidth, EWColor aColor)
		{
			Style = aStyle;
			Width = aWidth;
			Color = aColor;
		}
	}
}
