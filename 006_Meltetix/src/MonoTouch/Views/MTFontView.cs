namespace Meltetix.MonoTouch.Views
{
    using System.Drawing;

    using IxdeRia.Graphics;
    using global::MonoTouch.UIKit;

    /// <summary>
    /// Shows a sample of the given font, keyed by font name and font family.
    /// </summary>
    public class MTFontView : UIView
    {
        private string fontFamily;
        private string fontName;

        public MTFontView()
        {
        }

        public void SetFont(string aFontName, string aFontFamily)
        {
        }

        public override void Draw(RectangleF rect)
        {
        }
    }
}
