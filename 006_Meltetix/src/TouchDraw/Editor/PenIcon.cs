/*
 * Fills and strokes one path made of five cubic Bézier curves, in the shared colours at fixed
 * coordinates.
 */
using System.Drawing;
using MonoTouch.CoreGraphics;
using Meltetix.TouchDraw.Editor.Views;
using Meltetix.TouchDraw.Editor.Toolbar;


namespace Meltetix.TouchDraw.Editor
{
	public class PenIcon : ToolbarButtonImage
	{
		public PenIcon()
		{
		}
		
		public void Draw(CGContext aContext, RectangleF aFrame, RenderState aRenderState) {
			aContext.SetStrokeColor(IconConstants.BORDER_COLOR.R/255f, IconConstants.BORDER_COLOR.G/255f, IconConstants.BORDER_COLOR.B/255f, IconConstants.BORDER_COLOR.A/255f);
			aContext.SetFillColor(IconConstants.FILL_COLOR.R/255f, IconConstants.FILL_COLOR.G/255f, IconConstants.FILL_COLOR.B/255f, IconConstants.FILL_COLOR.A/255f);
			aContext.SetLineWidth(IconConstants.STROKE_SIZE);
			aContext.MoveTo(26.0f, 8.04f);
			// Control points reach beyond 0–24, for example x 29 and y -8, so the curve can pass
			// outside that range.
			aContext.AddCurveToPoint(29.0f, -1.0f, 19.0f, -1.0f, 12.04f, 11.0f);
			aContext.AddCurveToPoint(15.0f, 21.0f, 27.0f, 10.0f, 18.0f, 1.0f);
			aContext.AddCurveToPoint(11.0f, -8.0f, 7.98f, 11.0f, 14.0f, 20.0f);
			aContext.AddCurveToPoint(19.0f, 29.0f, 15.0f, 18.0f, 16.0f, 7.5f);
			aContext.AddCurveToPoint(17.0f, -3.0f, 8.0f, 1.0f, 15.5f, 1.0f);
			// The path is never closed: the fill joins the end back to (26,8.04) on its own, but
			// the stroke does not draw that closing edge.
			aContext.DrawPath(CGPathDrawingMode.FillStroke);
		}
	}
}
