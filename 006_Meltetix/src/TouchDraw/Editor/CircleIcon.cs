/*
 * Draws a filled, outlined ellipse in the shared icon colours and stroke width, at fixed
 * coordinates that do not depend on aFrame.
 */
using System.Drawing;
using MonoTouch.CoreGraphics;
using Meltetix.TouchDraw.Editor.Views;
using Meltetix.TouchDraw.Editor.Toolbar;



namespace Meltetix.TouchDraw.Editor
{
	public class CircleIcon : ToolbarButtonImage
	{
		public CircleIcon()
		{
		}
		
		public void Draw(CGContext aContext, RectangleF aFrame, RenderState aRenderState) {
			aContext.SetStrokeColor(IconConstants.BORDER_COLOR.R/255f, IconConstants.BORDER_COLOR.G/255f, IconConstants.BORDER_COLOR.B/255f, IconConstants.BORDER_COLOR.A/255f);
			aContext.SetFillColor(IconConstants.FILL_COLOR.R/255f, IconConstants.FILL_COLOR.G/255f, IconConstants.FILL_COLOR.B/255f, IconConstants.FILL_COLOR.A/255f);
			aContext.SetLineWidth(IconConstants.STROKE_SIZE);
			// The box is 12 wide and 15 tall, so the shape is an upright ellipse rather than a
			// true circle.
			aContext.AddEllipseInRect(new RectangleF(6, 4, 12, 15));
			aContext.DrawPath(CGPathDrawingMode.FillStroke);
		}
	}
}
