/*
 * Strokes a wavy curve with short straight bars at fixed coordinates in the border colour and
 * shared stroke width. Each segment is its own path, and no fill colour is set.
 */
using System.Drawing;
using MonoTouch.CoreGraphics;
using Meltetix.TouchDraw.Editor.Views;
using Meltetix.TouchDraw.Editor.Toolbar;


namespace Meltetix.TouchDraw.Editor
{
	public class DrawingIcon : ToolbarButtonImage
	{
		public DrawingIcon()
		{
		}
		
		public void Draw(CGContext aContext, RectangleF aFrame, RenderState aRenderState) {
			aContext.SetStrokeColor(IconConstants.BORDER_COLOR.R/255f, IconConstants.BORDER_COLOR.G/255f, IconConstants.BORDER_COLOR.B/255f, IconConstants.BORDER_COLOR.A/255f);
			aContext.SetLineWidth(IconConstants.STROKE_SIZE);
			
			aContext.MoveTo(3, 8);
			// A cubic Bézier from (3,8) to (22,14) with control points (10,3) and (15,22), so it
			// first bends one way and then the other.
			aContext.AddCurveToPoint(10, 3, 15, 22, 22, 14);
			aContext.StrokePath();
					
			// StrokePath clears the current path, so each MoveTo/StrokePath pair below draws a
			// separate segment that does not join the others.
			aContext.MoveTo(0, 8);
			aContext.AddLineToPoint(5, 8);
			aContext.StrokePath();
			
			aContext.MoveTo(0, 5);
			aContext.AddLineToPoint(0, 11);
			aContext.StrokePath();
	
			aContext.MoveTo(20.5f, 14);
			aContext.AddLineToPoint(25f, 14);
			aContext.StrokePath();
			
			aContext.MoveTo(25, 11.5f);
			aContext.AddLineToPoint(25, 16.5f);
			aContext.StrokePath();
	
			aContext.MoveTo(11, 16);
			aContext.AddLineToPoint(16, 16);
			aContext.StrokePath();
						
			aContext.MoveTo(16, 12.5f);
			aContext.AddLineToPoint(16, 18.5f);
			aContext.StrokePath();
		}
	}
}
