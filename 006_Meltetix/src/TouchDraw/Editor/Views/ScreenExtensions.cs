using System;
using System.Drawing;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Editor.Views
{
	/// <summary>
	/// Rounds lengths to whole pixels of the screen, so lines drawn there stay sharp.
	/// </summary>
	public static class ScreenExtensions
	{
		public static float RoundToScreenScale(this UIScreen aScreen, float aValue)
		{
			return (float)Math.Round(aValue * aScreen.Scale) / aScreen.Scale;
		}

		public static void RoundToScreenScale(this UIScreen aScreen, ref RectangleF aRect)
		{
			aRect = new RectangleF(aScreen.RoundToScreenScale(aRect.X), aScreen.RoundToScreenScale(aRect.Y), aScreen.RoundToScreenScale(aRect.Width), aScreen.RoundToScreenScale(aRect.Height));
		}
	}
}
