using System.Drawing;
using MonoTouch.CoreGraphics;
using MonoTouch.Foundation;
using Meltetix.TouchDraw.Editor.Views;
using Meltetix.TouchDraw.Editor.Toolbar;


namespace Meltetix.TouchDraw.Editor
{
	public class TextIcon : ToolbarButtonImage
	{
		/// <summary>
		/// The matrix flips y and moves up by one, for text in a y-down context. Draw
		/// applies it as the text matrix.
		/// </summary>
		private readonly CGAffineTransform textTransform;
		public TextIcon()
		{
			textTransform = new CGAffineTransform();
			textTransform.xx = 1.0f;
            textTransform.yx = 0.0f;
            textTransform.xy = 0.0f;
            textTransform.yy = -1.0f;
            textTransform.x0 = 0.0f;
            textTransform.y0 = 1.0f;
			}
		
		/// <summary>
		/// Draws the literal text at the origin using the Helvetica font, sized at half the icon
		/// height, which is 12 points.
		/// </summary>
		public void Draw(CGContext aContext, RectangleF aFrame, RenderState aRenderState) {
			NSString text = new NSString("Hello");
			#pragma warning disable
			aContext.SelectFont("Helvetica", IconConstants.HEIGHT / 2, CGTextEncoding.MacRoman);
			#pragma warning restore
			aContext.TextMatrix = textTransform;
			aContext.ShowTextAtPoint(0, 0, text.ToString());
			// Stroke colour and width are set after the text is drawn, so they have no effect on
			// it.
			aContext.SetStrokeColor(IconConstants.BORDER_COLOR.R/255f, IconConstants.BORDER_COLOR.G/255f, IconConstants.BORDER_COLOR.B/255f, IconConstants.BORDER_COLOR.A/255f);
			aContext.SetLineWidth(IconConstants.STROKE_SIZE);
		}
	}
}
