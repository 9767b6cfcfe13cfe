/*
 * Fills aFrame with FILL_COLOR and then strokes its outline in the border colour at the shared
 * stroke width.
 */
using System.Drawing;
using MonoTouch.CoreGraphics;
using Meltetix.TouchDraw.Editor.Views;
using Meltetix.TouchDraw.Editor.Toolbar;


namespace Meltetix.TouchDraw.Editor
{
	public class RectangleIcon : ToolbarButtonImage
	{
		public RectangleIcon()
		{
		}
		
		public void Draw(CGContext aContext, RectangleF aFrame, RenderState aRenderState) {
			aContext.SetFillColor(IconConstants.FILL_COLOR.R/255f, IconConstants.FILL_COLOR.G/255f, IconConstants.FILL_COLOR.B/255f, IconConstants.FILL_COLOR.A/255f);
			aContext.FillRect(aFrame);
			
			aContext.SetLineWidth(IconConstants.STROKE_SIZE);
			aContext.SetStrokeColor(IconConstants.BORDER_COLOR.R/255f, IconConstants.BORDER_COLOR.G/255f, IconConstants.BORDER_COLOR.B/255f, IconConstants.BORDER_COLOR.A/255f);
			// A stroke is centred on the rectangle edge, so half the line width falls outside
			// aFrame.
			aContext.StrokeRect(aFrame);	
		}
	}
}
