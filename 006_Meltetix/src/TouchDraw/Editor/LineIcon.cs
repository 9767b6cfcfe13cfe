/*
 * Strokes one open polyline of five points in the border colour at fixed coordinates: a zigzag
 * ending in a horizontal base from (22,21) to (3,21).
 */
using System.Drawing;
using MonoTouch.CoreGraphics;
using Meltetix.TouchDraw.Editor.Views;
using Meltetix.TouchDraw.Editor.Toolbar;


namespace Meltetix.TouchDraw.Editor
{
	public class LineIcon : ToolbarButtonImage
	{
		public LineIcon()
		{
		}
		
		public void Draw(CGContext aContext, RectangleF aFrame, RenderState aRenderState) {
			aContext.SetStrokeColor(IconConstants.BORDER_COLOR.R/255f, IconConstants.BORDER_COLOR.G/255f, IconConstants.BORDER_COLOR.B/255f, IconConstants.BORDER_COLOR.A/255f);
			aContext.SetLineWidth(IconConstants.STROKE_SIZE);
			aContext.MoveTo(5, 19);
			aContext.AddLineToPoint(20, 4);
			aContext.AddLineToPoint(9, 8);
			aContext.AddLineToPoint(22, 21);
			aContext.AddLineToPoint(3, 21);
			aContext.StrokePath();
		}
	}
}
