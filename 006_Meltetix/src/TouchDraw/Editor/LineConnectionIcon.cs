/*
 * Strokes an open polyline, a right-angled line and a dotted base line in the border colour. It
 * then moves and rotates the context to fill and stroke a small triangular arrow head at (16,7).
 */
using System;
using System.Drawing;
using MonoTouch.CoreGraphics;
using Meltetix.TouchDraw.Editor.Views;
using Meltetix.TouchDraw.Editor.Toolbar;


namespace Meltetix.TouchDraw.Editor
{
	public class LineConnectionIcon : ToolbarButtonImage
	{
		public LineConnectionIcon()
		{
		}
		
		public void Draw(CGContext aContext, RectangleF aFrame, RenderState aRenderState) {
			aContext.SetStrokeColor(IconConstants.BORDER_COLOR.R/255f, IconConstants.BORDER_COLOR.G/255f, IconConstants.BORDER_COLOR.B/255f, IconConstants.BORDER_COLOR.A/255f);
			
			aContext.SetLineWidth(IconConstants.STROKE_SIZE);
			aContext.MoveTo(3, 17);
			aContext.AddLineToPoint(11, 9);
			aContext.AddLineToPoint(13, 11);
			aContext.AddLineToPoint(6, 18);
			aContext.AddLineToPoint(4, 16);
			aContext.AddLineToPoint(7, 13);
			aContext.StrokePath();
			
			aContext.SetLineWidth(IconConstants.STROKE_SIZE);
			aContext.MoveTo(18, 20.5f);
			aContext.AddLineToPoint(18, 6);
			aContext.AddLineToPoint(9.5f, 14.5f);
			aContext.StrokePath();
			
			aContext.MoveTo(15f, 20.5f);
			aContext.AddLineToPoint(3, 20.5f);
			// Pattern of 1 on and 3 off from phase 0. It stays set on the context, so the arrow
			// head outline below is dashed as well.
			aContext.SetLineDash(0, new float[] { 1.0f, 3.0f }, 2);
			aContext.StrokePath();
			
			// (315 - 90 + 360) % 360 = 225 degrees; multiplying by 2π/360 gives about 3.93
			// radians.
			var	radians = ((315.0f - 90 + 360) % 360) * (float)(2* Math.PI / 360);
			// The translate is applied before the rotate, so the arrow head turns about (16,7),
			// where its local tip at (0,0) lands.
			aContext.ConcatCTM(CGAffineTransform.MakeTranslation(16, 7));
			aContext.ConcatCTM(CGAffineTransform.MakeRotation(radians)	);
			
			// Draw the arrow head with the vector graphics capability.
			aContext.SetStrokeColor(IconConstants.BORDER_COLOR.R/255f, IconConstants.BORDER_COLOR.G/255f, IconConstants.BORDER_COLOR.B/255f, IconConstants.BORDER_COLOR.A/255f);
			aContext.SetLineWidth(IconConstants.STROKE_SIZE);
						
			// In the rotated local space this is a triangle with its tip at the origin and a base
			// 5 wide, 3.5 away along +y.
			aContext.MoveTo(-2.5f, 3.5f);
			aContext.AddLineToPoint(0.0f, 0.0f);
			aContext.AddLineToPoint(2.5f, 3.5f);
			aContext.AddLineToPoint(-2.5f, 3.5f);
			aContext.ClosePath();
	
			aContext.DrawPath(CGPathDrawingMode.FillStroke);
		}
	}
}
