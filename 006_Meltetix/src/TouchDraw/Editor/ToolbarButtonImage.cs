using System.Drawing;
using MonoTouch.CoreGraphics;
using MonoTouch.UIKit;
using Meltetix.TouchDraw.Editor.Toolbar;

namespace Meltetix.TouchDraw.Editor
{
	/// <summary>
	/// A toolbar icon drawn in code on an IconConstants.WIDTH by HEIGHT box, once for each look
	/// of its button.
	/// </summary>
	public interface ToolbarButtonImage
	{
		void Draw(CGContext aContext, RectangleF aFrame, RenderState aRenderState);

		/// <summary>
		/// The icon for a button state: a finger on the button draws it pressed, a chosen button
		/// selected.
		/// </summary>
		UIImage GetImage(ToolbarButtonState aState)
		{
			RenderState vRenderState = aState == ToolbarButtonState.Down || aState == ToolbarButtonState.StickyPressed ? RenderState.Pressed
				: aState == ToolbarButtonState.Normal ? RenderState.Normal : RenderState.Selected;
			UIGraphics.BeginImageContext(new SizeF(IconConstants.WIDTH, IconConstants.HEIGHT));
			try {
				Draw(UIGraphics.GetCurrentContext(), new RectangleF(0, 0, IconConstants.WIDTH, IconConstants.HEIGHT), vRenderState);
				return UIGraphics.GetImageFromCurrentImageContext();
			} finally {
				UIGraphics.EndImageContext();
			}
		}
	}
}
