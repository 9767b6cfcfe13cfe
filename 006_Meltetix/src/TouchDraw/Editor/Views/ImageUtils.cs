/*
 * Static drawing helpers for button images: pressed, masked, highlighted and centred variants.
 * DrawPressedImage and DrawMaskedImage have overloads that take an explicit CGContext,
 * DrawMaskedImage one that adds a background image, and the rest take only a rectangle.
 */
using System.Drawing;
using Meltetix.MonoTouch.Drawing;
using MonoTouch.CoreGraphics;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Editor.Views
{
	public static class ImageUtils
	{
		public static void DrawPressedImage(CGContext aContext, RectangleF aRect, UIImage aImage)
		{
		}

		public static void DrawMaskedImage(CGContext aContext, RectangleF aRect, UIImage aImage)
		{
		}

		public static void DrawMaskedImage(CGContext aContext, RectangleF aRect, UIImage aImage, UIImage aBackground)
		{
		}

		public static void DrawHighlightImage(RectangleF aRect)
		{
		}

		public static void DrawPressedImage(RectangleF aRect)
		{
		}

		public static void DrawImageCenteredInRect(UIImage aImage, RectangleF aRect)
		{
		}

		public static void DrawHalfHighlight(RectangleF aRect, bool aRightHanded)
		{
		}

		public static void DrawImageCenterLeft(UIImage aImage, RectangleF aRect)
		{
		}

		public static void DrawImageCenterRight(UIImage aImage, RectangleF aRect)
		{
		}
	}
}
