using System;
using System.Drawing;
using MonoTouch.CoreGraphics;
using Meltetix.TouchDraw.Editor.Views;
using Meltetix.TouchDraw.Editor.Toolbar;


namespace Meltetix.TouchDraw.Editor
{
	public class PolygonIcon : ToolbarButtonImage
	{
		public PolygonIcon()
		{
		}
		
		public void Draw(CGContext aContext, RectangleF aFrame, RenderState aRenderState) {
			aContext.SetStrokeColor(IconConstants.BORDER_COLOR.R/255f, IconConstants.BORDER_COLOR.G/255f, IconConstants.BORDER_COLOR.B/255f, IconConstants.BORDER_COLOR.A/255f);
			aContext.SetFillColor(IconConstants.FILL_COLOR.R/255f, IconConstants.FILL_COLOR.G/255f, IconConstants.FILL_COLOR.B/255f, IconConstants.FILL_COLOR.A/255f);
			aContext.SetLineWidth(IconConstants.STROKE_SIZE);
			
			// 0.38 * 25 is 9.5, used as both the radius and the centre coordinate.
			var h = 0.38f * 25;
			var w = 0.38f * 25;
			CreatePolygonPath(aContext, 6, w, w, h);
			aContext.DrawPath(CGPathDrawingMode.FillStroke);
		}
		
		/// <summary>
		/// Adds a closed path through sides points on the circle of radius r around the centre,
		/// the first directly left of it, as the star icon starts.
		/// </summary>
		private void CreatePolygonPath(CGContext aContext, int sides, float r, float cx, float cy) {
			var step = Math.PI * 2 / sides;
			aContext.MoveTo(cx + r * (float)Math.Cos(Math.PI), cy - r * (float)Math.Sin(Math.PI));
			for (var i = 1; i < sides; i++) {
				aContext.AddLineToPoint(cx + r * (float)Math.Cos(Math.PI - step * i), cy - r * (float)Math.Sin(Math.PI - step * i));
			}
			aContext.ClosePath();
		}
	}
}
