/*
 * Preview that fills its bounds with an EWPaint through a canvas and can outline itself, by
 * default in mid-grey. Paint positions are fractions of the view, scaled to its size when drawn. A
 * missing paint, or a paint of the null type, leaves the view unfilled.
 */
namespace Meltetix.MonoTouch.Views
{
    using System.Drawing;

    using IxdeRia.Graphics;
    using Meltetix.MonoTouch.Drawing;
    using global::MonoTouch.CoreGraphics;
    using global::MonoTouch.UIKit;

    public class MTPaintView : UIView
    {
        private EWColor borderColor;
        private readonly MTCanvas canvas;
        private bool borderVisible;
        private EWPaint paint;

        public MTPaintView(RectangleF aRect)
            : base(aRect)
        {
            canvas = new MTCanvas();
            borderColor = new EWColor(0.5f, 0.5f, 0.5f);
        }

        public MTPaintView()
            : this(new RectangleF(0, 0, 75, 75))
        {
        }

        public EWColor BorderColor
        {
            set
            {
                borderColor = value;
                SetNeedsDisplay();
            }
        }

        public bool BorderVisible
        {
            set
            {
                borderVisible = value;
                SetNeedsDisplay();
            }
        }

        public EWPaint Paint
        {
            get
            {
                return paint;
            }
            set
            {
                paint = value;
                SetNeedsDisplay();
            }
        }

        /// <summary>
        /// The paint fills the bounds, a gradient running along its angle across them.
        /// </summary>
        public override void Draw(RectangleF rect)
        {
            canvas.Context = UIGraphics.GetCurrentContext();
            if (paint != null && paint.PaintType != EWPaintType.PAINT_TYPE_NULL)
            {
                float vWidth = Bounds.Width, vHeight = Bounds.Height;
                // Paint points are fractions scaled by the bounds; for example, an X1 of 0.5 on a
                // 200-wide view starts the gradient at x 100.
                canvas.SetFillPaint(paint, paint.X1 * vWidth, paint.Y1 * vHeight, paint.X2 * vWidth, paint.Y2 * vHeight, paint.FocusX * vWidth, paint.FocusY * vHeight);
                canvas.FillRectangle(0, 0, vWidth, vHeight);
            }
            if (borderVisible)
            {
                canvas.StrokeColor = borderColor;
                canvas.StrokeSize = 1;
                // A 1-point outline over the full bounds.
                canvas.DrawRectangle(0, 0, Bounds.Width, Bounds.Height);
            }
        }
    }
}
