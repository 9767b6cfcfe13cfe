/*
 * Draws a filled, outlined 16-by-16 circle at (4,6), centred at (12,14), and then a line from
 * (12,12), just above that centre, to (0,24).
 */
using System.Drawing;
using MonoTouch.CoreGraphics;
using Meltetix.TouchDraw.Editor.Views;
using Meltetix.TouchDraw.Editor.Toolbar;

namespace Meltetix.TouchDraw.Editor
{
	public class PushpinIcon : ToolbarButtonImage
	{
		public PushpinIcon()
		{
		}
		
		public void Draw(CGContext aContext, RectangleF aFrame, RenderState aRenderState) {
			aContext.SetFillColor(IconConstants.FILL_COLOR.R/255f, IconConstants.FILL_COLOR.G/255f, IconConstants.FILL_COLOR.B/255f, IconConstants.FILL_COLOR.A/255f);
			aContext.SetStrokeColor(IconConstants.BORDER_COLOR.R/255f, IconConstants.BORDER_COLOR.G/255f, IconConstants.BORDER_COLOR.B/255f, IconConstants.BORDER_COLOR.A/255f);
			aContext.SetLineWidth(IconConstants.STROKE_SIZE);
			aContext.AddEllipseInRect(new RectangleF(4, 6, 16, 16));
			aContext.DrawPath(CGPathDrawingMode.FillStroke);	
			
			// The line is stroked after the circle is drawn, so it is painted over the circle's
			// fill.
			aContext.MoveTo(12, 12);
			aContext.AddLineToPoint(0, 24);
			aContext.StrokePath();							
		}
	}
}
