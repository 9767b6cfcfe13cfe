/*
 * Transparent view that previews a font by drawing the family name in black, at 18 points, in that
 * font. SetFont stores both names and requests a redraw.
 */
namespace Meltetix.MonoTouch.Views
{
    using System.Drawing;

    using IxdeRia.Graphics;
    using global::MonoTouch.CoreGraphics;
    using global::MonoTouch.UIKit;

    public class MTFontView : UIView
    {
        private string fontFamily;
        private string fontName;

        public MTFontView()
        {
            BackgroundColor = UIColor.Clear;
        }

        public void SetFont(string aFontName, string aFontFamily)
        {
            fontName = aFontName;
            fontFamily = aFontFamily;
            SetNeedsDisplay();
        }

        /// <summary>
        /// The family's name, written in the font itself.
        /// </summary>
        public override void Draw(RectangleF rect)
        {
            CGContext vContext = UIGraphics.GetCurrentContext();
            vContext.SetFillColor(0, 0, 0, 1);
            vContext.SelectFont(fontName, 18, CGTextEncoding.MacRoman);
            // The text starts 10 points from the left, with its baseline 6 points below the
            // vertical centre.
            vContext.ShowTextAtPoint(10, Bounds.Height / 2 + 6, fontFamily);
        }
    }
}
