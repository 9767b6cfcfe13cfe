/*
 * Builds a path around aFrame with corner radius 4, fills and strokes it, and then strokes the
 * plain square outline of aFrame on top.
 */
using System;
using System.Drawing;
using MonoTouch.CoreGraphics;
using Meltetix.TouchDraw.Editor.Views;
using Meltetix.TouchDraw.Editor.Toolbar;

namespace Meltetix.TouchDraw.Editor
{
	public class RoundedRectangleIcon : ToolbarButtonImage
	{
		public RoundedRectangleIcon()
		{
		}
		
		public void Draw(CGContext aContext, RectangleF aFrame, RenderState aRenderState) {
			aContext.SetFillColor(IconConstants.FILL_COLOR.R/255f, IconConstants.FILL_COLOR.G/255f, IconConstants.FILL_COLOR.B/255f, IconConstants.FILL_COLOR.A/255f);
			// Needs aFrame to be at least 8 wide and 8 tall. On a smaller frame the straight edges
			// run backwards and the arcs overlap.
			var radius = 4f;
			aContext.MoveTo(aFrame.X + radius, aFrame.Y);
			aContext.AddLineToPoint(aFrame.X + aFrame.Width - radius, aFrame.Y);
			// Each arc is centred 4 in from a corner and spans a quarter turn: 1.5π→2π, 0→π/2,
			// π/2→π, π→1.5π. Each one starts where the previous straight edge ended.
			aContext.AddArc(aFrame.X + aFrame.Width - radius, aFrame.Y + radius, radius, (float)(Math.PI*1.5), (float)(2*Math.PI), false);
			aContext.AddLineToPoint(aFrame.X + aFrame.Width, aFrame.Y + aFrame.Height - radius);
			aContext.AddArc(aFrame.X + aFrame.Width - radius, aFrame.Y + aFrame.Height - radius, radius, 0f, (float)(Math.PI/2), false);
			aContext.AddLineToPoint(aFrame.X + radius, aFrame.Y + aFrame.Height);
			aContext.AddArc(aFrame.X + radius, aFrame.Y + aFrame.Height - radius, radius, (float)(Math.PI/2), (float)Math.PI, false);
			aContext.AddLineToPoint(aFrame.X, aFrame.Y + radius);
			aContext.AddArc(aFrame.X + radius, aFrame.Y + radius, radius, (float)Math.PI, (float)(Math.PI*1.5), false);
			aContext.ClosePath();
			// The stroke colour and width are set only after this call, so this stroke uses
			// whatever the context already holds.
			aContext.DrawPath(CGPathDrawingMode.FillStroke);
			
			aContext.SetLineWidth(IconConstants.STROKE_SIZE);
			aContext.SetStrokeColor(IconConstants.BORDER_COLOR.R/255f, IconConstants.BORDER_COLOR.G/255f, IconConstants.BORDER_COLOR.B/255f, IconConstants.BORDER_COLOR.A/255f);
			// This square outline is drawn over the rounded shape, so its corners reach past the
			// arcs.
			aContext.StrokeRect(aFrame);	
		}
	}
}
