/*
 * Draws a filled, outlined ellipse in the shared colours and stroke width. Its fixed box starts at
 * (5,7) and is 14 by 10, so the shape is wider than tall, and aFrame does not affect where it
 * goes.
 */
using System.Drawing;
using MonoTouch.CoreGraphics;
using Meltetix.TouchDraw.Editor.Views;
using Meltetix.TouchDraw.Editor.Toolbar;



namespace Meltetix.TouchDraw.Editor
{
	public class OvalIcon : ToolbarButtonImage
	{
		public OvalIcon()
		{
		}
		
		public void Draw(CGContext aContext, RectangleF aFrame, RenderState aRenderState) {
			aContext.SetStrokeColor(IconConstants.BORDER_COLOR.R/255f, IconConstants.BORDER_COLOR.G/255f, IconConstants.BORDER_COLOR.B/255f, IconConstants.BORDER_COLOR.A/255f);
			aContext.SetFillColor(IconConstants.FILL_COLOR.R/255f, IconConstants.FILL_COLOR.G/255f, IconConstants.FILL_COLOR.B/255f, IconConstants.FILL_COLOR.A/255f);
			aContext.SetLineWidth(IconConstants.STROKE_SIZE);
			aContext.AddEllipseInRect(new RectangleF(5, 7, 14, 10));
			aContext.DrawPath(CGPathDrawingMode.FillStroke);
		}
	}
}
