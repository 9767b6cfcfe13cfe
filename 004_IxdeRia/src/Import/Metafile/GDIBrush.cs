using IxdeRia.Graphics;

namespace IxdeRia.Import.Metafile
{
	/// <summary>
	/// A brush; hatched and pattern brushes fill with their colour.
	/// </summary>
	public class GDIBrush : GDIObject
	{
		public const int BS_NULL = 1;
		public readonly int Style;
		public readonly EWColor Color;

		public GDIBrush(int aStyle, EWColor aColor)
		{
			Style = aStyle;
			Color = aColor;
		}
	}
}
