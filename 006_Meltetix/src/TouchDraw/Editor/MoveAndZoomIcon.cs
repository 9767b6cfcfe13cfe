/*
 * Draws a cross whose arms run from 3.5 to 21.5, with barbs at its four tips. Every stroke is its
 * own path, drawn in the border colour at twice the shared stroke width.
 */
using System.Drawing;
using MonoTouch.CoreGraphics;
using Meltetix.TouchDraw.Editor.Views;
using Meltetix.TouchDraw.Editor.Toolbar;

namespace Meltetix.TouchDraw.Editor
{
	public class MoveAndZoomIcon : ToolbarButtonImage
	{
		public MoveAndZoomIcon()
		{
		}

		public void Draw(CGContext aContext, RectangleF aFrame, RenderState aRenderState) {
			aContext.SetStrokeColor(IconConstants.BORDER_COLOR.R/255f, IconConstants.BORDER_COLOR.G/255f,IconConstants.BORDER_COLOR.B/255f, IconConstants.BORDER_COLOR.A/255f);
			// With STROKE_SIZE 1, every line in this icon is 2 wide.
			aContext.SetLineWidth(2*IconConstants.STROKE_SIZE);
			aContext.MoveTo(12.5f, 21.5f);
			aContext.AddLineToPoint(12.5f, 3.5f);
			aContext.StrokePath();
			aContext.MoveTo(3.5f, 12.5f);
			aContext.AddLineToPoint(21.5f, 12.5f);
			aContext.StrokePath();
			// The barbs meet the tips at (0,12.5), (24.5,12.5), (12.5,0) and (12.5,24.5), beyond
			// the arm ends. The top and bottom tips get two barbs each, the left and right tips
			// one each.
			aContext.MoveTo(0.0f, 12.5f);
			aContext.AddLineToPoint(6.5f, 18.5f);
			aContext.StrokePath();
			aContext.MoveTo(18.5f, 18.5f);
			aContext.AddLineToPoint(24.5f, 12.5f);
			aContext.StrokePath();
			aContext.MoveTo(12.5f, 0.0f);
			aContext.AddLineToPoint(6.5f, 6.5f);
			aContext.StrokePath();
			aContext.MoveTo(18.5f, 6.5f);
			aContext.AddLineToPoint(12.5f, 0.0f);
			aContext.StrokePath();
			aContext.MoveTo(12.5f, 24.5f);
			aContext.AddLineToPoint(6.5f, 18.5f);
			aContext.StrokePath();
			aContext.MoveTo(18.5f, 18.5f);
			aContext.AddLineToPoint(12.5f, 24.5f);
			aContext.StrokePath();
		}
	}
}
