/*
 * Fills and strokes a seven-pointed star centred in aFrame, in the shared colours. CreateStarPath
 * builds the outline by alternating between an outer radius of 9.5 and an inner radius of 3.
 */
using System;
using System.Drawing;
using MonoTouch.CoreGraphics;
using Meltetix.TouchDraw.Editor.Views;
using Meltetix.TouchDraw.Editor.Toolbar;

namespace Meltetix.TouchDraw.Editor
{
	public class StarIcon : ToolbarButtonImage
	{
		public StarIcon()
		{
		}
		
		public void Draw(CGContext aContext, RectangleF aFrame, RenderState aRenderState) {
			aContext.SetStrokeColor(IconConstants.BORDER_COLOR.R/255f, IconConstants.BORDER_COLOR.G/255f, IconConstants.BORDER_COLOR.B/255f, IconConstants.BORDER_COLOR.A/255f);
			aContext.SetFillColor(IconConstants.FILL_COLOR.R/255f, IconConstants.FILL_COLOR.G/255f, IconConstants.FILL_COLOR.B/255f, IconConstants.FILL_COLOR.A/255f);
			aContext.SetLineWidth(IconConstants.STROKE_SIZE);
			// The star is centred in the frame so that it stays inside the icon.
			CreateStarPath(aContext, 7, 0.38f * 25, aFrame.X + aFrame.Width / 2, aFrame.Y + aFrame.Height / 2);
			aContext.DrawPath(CGPathDrawingMode.FillStroke);
		}
		
		/// <summary>
		/// Adds 2·sides+1 points starting at angle π on the outer radius and stepping π/sides each
		/// time; odd steps use innerR, even steps use r. With 7 sides the step is about 25.7°, and
		/// i=14 gives -π, back at the start. Subtracting the sine term makes the angles run as in
		/// y-up maths.
		/// </summary>
		private void CreateStarPath(CGContext aContext, int sides, float r, float cx, float cy) {
			var oneEighty = Math.PI;
			var twoPi = Math.PI*2;
			var innerR = 0.12f * 25;
			var	step = twoPi/ (sides*2);
			aContext.MoveTo(cx + r * (float)Math.Cos(oneEighty), cy - r *(float)Math.Sin(oneEighty));
			for(var i = 1; i <= (sides*2); i++) {
				if (i % 2 == 0) {
					aContext.AddLineToPoint(cx + r * (float)Math.Cos(oneEighty - step * i), cy - r *(float)Math.Sin(oneEighty - step * i));
				}
				else {
					aContext.AddLineToPoint(cx + innerR * (float)Math.Cos(oneEighty - step * i), cy - innerR *(float)Math.Sin(oneEighty - step * i));
				}
			}	
		}
	}
}
