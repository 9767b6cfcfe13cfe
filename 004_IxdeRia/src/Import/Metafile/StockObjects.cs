/*
 * Handle values of the GDI stock objects, which have the top bit set; EmrSelectObject takes any
 * negative index as a stock object. The values count up from int.MinValue, and the one value after
 * NULL_PEN is not listed. DrawingFigureSurface acts on the six brushes and the three pens and
 * ignores the rest.
 */
namespace IxdeRia.Import.Metafile
{
	public class StockObjects
	{
		public const int WHITE_BRUSH = -2147483648;
		public const int LTGRAY_BRUSH = -2147483647;
		public const int GRAY_BRUSH = -2147483646;
		public const int DKGRAY_BRUSH = -2147483645;
		public const int BLACK_BRUSH = -2147483644;
		public const int NULL_BRUSH = -2147483643;
		public const int WHITE_PEN = -2147483642;
		public const int BLACK_PEN = -2147483641;
		public const int NULL_PEN = -2147483640;
		public const int OEM_FIXED_FONT = -2147483638;
		public const int ANSI_FIXED_FONT = -2147483637;
		public const int ANSI_VAR_FONT = -2147483636;
		public const int SYSTEM_FONT = -2147483635;
		public const int DEVICE_DEFAULT_FONT = -2147483634;
		public const int DEFAULT_PALETTE = -2147483633;
		public const int SYSTEM_FIXED_FONT = -2147483632;
		public const int DEFAULT_GUI_FONT = -2147483631;
		public const int DC_BRUSH = -2147483630;
		public const int DC_PEN = -2147483629;
		public StockObjects()
		{
		}
	}
}
