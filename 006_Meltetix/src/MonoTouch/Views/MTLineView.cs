/*
 * A 75 by 75 preview of a dash style: one line across the middle at the set stroke size, with the
 * style scaled to that size. Setting a null style gives a solid line.
 */
namespace Meltetix.MonoTouch.Views
{
    using System.Drawing;

    using IxdeRia;
    using IxdeRia.Graphics;
    using global::MonoTouch.CoreGraphics;
    using global::MonoTouch.UIKit;

    public class MTLineView : UIView
    {
        private static readonly float[] EMPTY_FLOAT_ARRAY = new float[0];

        private readonly EWColor strokeColor;

        private float[] lineStyle;
        private float strokeSize;

        public MTLineView()
            : base(new RectangleF(0, 0, 75, 75))
        {
            strokeColor = new EWColor();
            lineStyle = EMPTY_FLOAT_ARRAY;
            strokeSize = 2;
        }

        public float[] LineStyle
        {
            get
            {
                return lineStyle;
            }
            set
            {
                lineStyle = value ?? EMPTY_FLOAT_ARRAY;
                SetNeedsDisplay();
            }
        }

        public float StrokeSize
        {
            set
            {
                strokeSize = value;
                SetNeedsDisplay();
            }
        }

        /// <summary>
        /// A line across the middle, dashed by the style in stroke widths.
        /// </summary>
        public override void Draw(RectangleF rect)
        {
            CGContext vContext = UIGraphics.GetCurrentContext();
            // Dash lengths are in stroke widths; for example, a style of {1, 2} at size 2 draws
            // 2-point dashes with 4-point gaps, and an empty style gives a solid line.
            float[] vDashes = System.Array.ConvertAll(lineStyle, _ => _ * strokeSize);
            vContext.SetStrokeColor(strokeColor.R / 255f, strokeColor.G / 255f, strokeColor.B / 255f, strokeColor.A / 255f);
            vContext.SetLineWidth(strokeSize);
            vContext.SetLineDash(0, vDashes, vDashes.Length);
            // The line runs from 5 points in on each side.
            vContext.MoveTo(5, Bounds.Height / 2);
            vContext.AddLineToPoint(Bounds.Width - 5, Bounds.Height / 2);
            vContext.StrokePath();
        }
    }
}
