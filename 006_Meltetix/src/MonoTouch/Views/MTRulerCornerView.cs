namespace Meltetix.MonoTouch.Views
{
    using System.Drawing;

    using IxdeRia;
    using IxdeRia.Graphics;
    using global::MonoTouch.CoreGraphics;
    using global::MonoTouch.UIKit;

    /// <summary>
    /// Draws the square where the horizontal and vertical rulers meet.
    /// </summary>
    public class MTRulerCornerView : UIView
    {
        public MTRulerCornerView()
        {
        }

        public MTRulerCornerView(RectangleF aRectangle)
            : base(aRectangle)
        {
        }

        public override void Draw(RectangleF rect)
        {
        }

    }
}
