/*
 * A 75 by 75 preview that draws a horizontal line figure across its middle through a canvas
 * wrapper. The figure is exposed so callers can set its decorations before it is drawn.
 */
namespace Meltetix.MonoTouch.Views
{
    using System.Drawing;

    using IxdeRia.Figures;
    using IxdeRia.Graphics;
    using Meltetix.MonoTouch.Drawing;
    using global::MonoTouch.CoreGraphics;
    using global::MonoTouch.UIKit;

    public class MTLineFigureView : UIView
    {
        private readonly MTCanvas canvas;
        private readonly LineFigure lineFigure;

        public MTLineFigureView()
            : base(new RectangleF(0, 0, 75, 75))
        {
            canvas = new MTCanvas();
            lineFigure = new LineFigure(10, 37, 65, 37);
        }

        public LineFigure LineFigure
        {
            get
            {
                return this.lineFigure;
            }
        }

        public override void Draw(RectangleF rect)
        {
            // The canvas is pointed at the current context on each draw, because that context is
            // only valid during Draw.
            canvas.Context = UIGraphics.GetCurrentContext();
            lineFigure.Draw(canvas, new EWRectangle(0, 0, Bounds.Width, Bounds.Height));
        }
    }
}
