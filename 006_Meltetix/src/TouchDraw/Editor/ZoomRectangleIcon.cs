/*
 * Fills and outlines a rectangle covering the far 60% of aFrame in each direction. It then strokes
 * an L-shaped line from (0, 0.4H) to that rectangle's corner and up to (0.4W, 0).
 */
using System.Drawing;
using MonoTouch.CoreGraphics;
using Meltetix.TouchDraw.Editor.Views;
using Meltetix.TouchDraw.Editor.Toolbar;


namespace Meltetix.TouchDraw.Editor
{
	public class ZoomRectangleIcon : ToolbarButtonImage
	{
		public ZoomRectangleIcon()
		{
		}
		
		public void Draw(CGContext aContext, RectangleF aFrame, RenderState aRenderState) {
			// With a 24-by-24 frame the rectangle starts at 9.6 and is 14.4 wide and tall.
			// Positions use only the frame's width and height, measured from the context origin.
			var position = 0.4f;
			aContext.SetFillColor(IconConstants.FILL_COLOR.R/255f, IconConstants.FILL_COLOR.G/255f, IconConstants.FILL_COLOR.B/255f, IconConstants.FILL_COLOR.A/255f);
			aContext.FillRect(new RectangleF(aFrame.Width*position, aFrame.Height*position, aFrame.Width-aFrame.Width*position, aFrame.Height-aFrame.Height*position));
			
			aContext.SetStrokeColor(IconConstants.BORDER_COLOR.R/255f, IconConstants.BORDER_COLOR.G/255f, IconConstants.BORDER_COLOR.B/255f, IconConstants.BORDER_COLOR.A/255f);
			aContext.StrokeRect(new RectangleF(aFrame.Width*position, aFrame.Height*position, aFrame.Width-aFrame.Width*position, aFrame.Height-aFrame.Height*position));	
			aContext.MoveTo(0, aFrame.Height*position);
			aContext.AddLineToPoint(aFrame.Width*position, aFrame.Height*position);
			aContext.AddLineToPoint(aFrame.Width*position, 0);
			aContext.StrokePath();
		}
	}
}
