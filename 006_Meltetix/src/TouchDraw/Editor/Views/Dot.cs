/*
 * Paints a rectangle with a vertical two-stop CoreGraphics gradient, which is built once from a
 * top colour and a bottom colour.
 */
using System.Drawing;
using IxdeRia.Graphics;
using MonoTouch.CoreGraphics;

namespace Meltetix.TouchDraw.Editor.Views
{
	/// <summary>
	/// A bar filled from top to bottom with a gradient of two colours, as toolbar buttons show
	/// their state.
	/// </summary>
	public class Dot
	{
		public static readonly Dot PRESSED = Get(AbstractToolbarButton.PRESSED_COLOR1, AbstractToolbarButton.PRESSED_COLOR2);
		public static readonly Dot STICKY = Get(AbstractToolbarButton.Sticky_COLOR1, AbstractToolbarButton.Sticky_COLOR2);

		private readonly CGGradient gradient;

		private Dot(EWColor aTop, EWColor aBottom)
		{
			// Each 0–255 channel becomes one of the 0–1 floats CoreGraphics takes. Stops 0 and 1
			// put the top colour at the start of the gradient and the bottom colour at the end.
			gradient = new CGGradient(CGColorSpace.CreateDeviceRGB(), new float[] {
				aTop.R / 255f, aTop.G / 255f, aTop.B / 255f, aTop.A / 255f,
				aBottom.R / 255f, aBottom.G / 255f, aBottom.B / 255f, aBottom.A / 255f }, new float[] { 0, 1 });
		}

		public static Dot Get(EWColor aTop, EWColor aBottom)
		{
			return new Dot(aTop, aBottom);
		}

		public void Draw(CGContext aContext, RectangleF aRect)
		{
			// The clip keeps the gradient inside the rectangle, and RestoreState lifts the clip
			// again so later drawing on the context is not cut off.
			aContext.SaveState();
			aContext.AddRect(aRect);
			aContext.Clip();
			aContext.DrawLinearGradient(gradient, new PointF(aRect.X, aRect.Top), new PointF(aRect.X, aRect.Bottom), 0);
			aContext.RestoreState();
		}
	}
}
