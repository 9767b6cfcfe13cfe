/*
 * Strokes four dashed lines at twice the stroke width, forming the sides of a rectangle. A fill
 * colour is set, but nothing is filled.
 */
using System.Drawing;
using MonoTouch.CoreGraphics;
using Meltetix.TouchDraw.Editor.Views;
using Meltetix.TouchDraw.Editor.Toolbar;

namespace Meltetix.TouchDraw.Editor
{
	public class SelectIcon : ToolbarButtonImage
	{
		public SelectIcon()
		{
		}
		
		public void Draw(CGContext aContext, RectangleF aFrame, RenderState aRenderState) {
			aContext.SetStrokeColor(IconConstants.BORDER_COLOR.R/255f, IconConstants.BORDER_COLOR.G/255f, IconConstants.BORDER_COLOR.B/255f, IconConstants.BORDER_COLOR.A/255f);
			aContext.SetFillColor(IconConstants.FILL_COLOR.R/255f, IconConstants.FILL_COLOR.G/255f, IconConstants.FILL_COLOR.B/255f, IconConstants.FILL_COLOR.A/255f);
								
			aContext.SetLineWidth(2*IconConstants.STROKE_SIZE);
			aContext.MoveTo(18.0f, 6.5f);
			aContext.AddLineToPoint(4.5f, 6.5f);
			// Dashes apply when the path is stroked, so this first line already gets 0.5 on and 1
			// off. The pattern also carries over to the next line.
			aContext.SetLineDash(0, new float[] { 0.5f, 1.0f }, 2);
			aContext.StrokePath();
			
			aContext.MoveTo(18.5f, 17.5f);
			aContext.AddLineToPoint(3.5f, 17.5f);
			aContext.StrokePath();
			
			aContext.MoveTo(18.0f, 6.0f);
			aContext.AddLineToPoint(18.0f, 18.0f);
			// Changes the pattern to 1 on and 1 off for this line and the last one.
			aContext.SetLineDash(0, new float[] { 1.0f, 1.0f }, 2);
			aContext.StrokePath();
			
			aContext.MoveTo(3.5f, 6.5f);
			aContext.AddLineToPoint(3.5f, 19.0f);
			aContext.StrokePath();
		}
	}
}
