/*
 * Holds the colours, sizes and two-stop gradient shared by the toolbar icons. The icons here
 * divide each 0–255 channel by 255 to get the 0–1 floats Core Graphics expects.
 */
using System.Drawing;
using MonoTouch.CoreGraphics;
using IxdeRia.Graphics;

namespace Meltetix.TouchDraw.Editor
{
	public sealed class IconConstants
	{
		public const float WIDTH = 24;
		public const float HEIGHT = 24;
		
		public static readonly EWColor BORDER_COLOR = EWColor.FromArgb(-11658793);

		public static readonly EWColor GRADIENT_START_COLOR = EWColor.FromArgb(232,232,232);
		public static readonly EWColor FILL_COLOR = EWColor.FromArgb(144, 145, 153);
		
		/// <summary>
		/// With WIDTH and HEIGHT 24, these points are (12,0) and (12,24), a vertical line down the
		/// centre of the icon.
		/// </summary>
		public static readonly PointF GRADIENT_START = new PointF(WIDTH/2, 0);
		public static readonly PointF GRADIENT_END = new PointF(WIDTH/2, HEIGHT);
		
		public static readonly EWColor SELECTED_COLOR = EWColor.FromArgb(80, 82, 97);	
		public static readonly EWColor PRESSED_COLOR = EWColor.FromArgb(255, 118, 24);	
		
		/// <summary>
		/// Two RGBA stops packed as 8 floats, GRADIENT_START_COLOR then FILL_COLOR. Static
		/// initialisers run in textual order, so this must stay below the colours it reads and
		/// above GRADIENT.
		/// </summary>
		public static readonly float[] GRADIENT_COLORS = new float[] {
				GRADIENT_START_COLOR.R/255f, GRADIENT_START_COLOR.G/255f, GRADIENT_START_COLOR.B/255f, GRADIENT_START_COLOR.A/255f,
				FILL_COLOR.R/255f, FILL_COLOR.G/255f, FILL_COLOR.B/255f, FILL_COLOR.A/255f
			}; 	
		/// <summary>
		/// One location per colour stop, so this array must stay the same length as the number of
		/// colours in GRADIENT_COLORS.
		/// </summary>
		public static readonly float[] GRADIENT_LOCATIONS = new float[] {0.0f, 1.0f}; 	
		public static readonly CGGradient GRADIENT = new CGGradient(CGColorSpace.CreateDeviceRGB(), GRADIENT_COLORS, GRADIENT_LOCATIONS);
		public static readonly float STROKE_SIZE = 1f;
	}
}
