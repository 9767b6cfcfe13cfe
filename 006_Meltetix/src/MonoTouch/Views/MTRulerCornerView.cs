/*
 * Square shown where the rulers meet: filled light grey, with a grey line along its right and
 * bottom edges.
 */
namespace Meltetix.MonoTouch.Views
{
    using System.Drawing;

    using IxdeRia;
    using IxdeRia.Graphics;
    using global::MonoTouch.CoreGraphics;
    using global::MonoTouch.UIKit;

    public class MTRulerCornerView : UIView
    {
        public MTRulerCornerView()
        {
        }

        public MTRulerCornerView(RectangleF aRectangle)
            : base(aRectangle)
        {
        }

        /// <summary>
        /// A light square with the rulers' edge along its right and bottom sides.
        /// </summary>
        public override void Draw(RectangleF rect)
        {
            CGContext vContext = UIGraphics.GetCurrentContext();
            vContext.SetFillColor(0.9f, 0.9f, 0.9f, 1);
            vContext.FillRect(Bounds);
            vContext.SetStrokeColor(0.5f, 0.5f, 0.5f, 1);
            vContext.SetLineWidth(1);
            // The 0.5 offset centres the 1-point line on a pixel row inside the bounds, so it
            // draws sharp and is not clipped.
            vContext.MoveTo(Bounds.Right - 0.5f, 0);
            vContext.AddLineToPoint(Bounds.Right - 0.5f, Bounds.Bottom - 0.5f);
            vContext.AddLineToPoint(0, Bounds.Bottom - 0.5f);
            vContext.StrokePath();
        }

    }
}
