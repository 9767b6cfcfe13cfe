/*
 * Handle drawn under one gradient stop: a small triangle and square, blue when selected and white
 * otherwise, with the stop's colour inside. On every draw it looks up its own stop by the index
 * given at construction, in whichever paint it was last given.
 */
namespace Meltetix.MonoTouch.Views
{
    using System.Drawing;

    using IxdeRia;
    using IxdeRia.Actions;
    using IxdeRia.Graphics;
    using global::MonoTouch.CoreGraphics;
    using global::MonoTouch.UIKit;

    public class MTGradientStopHandle : UIView
    {
        private static readonly float[] selectedColor;
        private static readonly float[] unselectedColor;
        private bool selected;
        private int index;
        private EWPaint paint;

        public MTGradientStopHandle(int aIndex)
            : base(new RectangleF(0, 0, 20, 27))
        {
            // The index is fixed for the handle's life; the editor keeps its handles in stop
            // order, so the index stays right.
            index = aIndex;
            BackgroundColor = UIColor.Clear;
        }

        static MTGradientStopHandle()
        {
            selectedColor = new float[] { 0.2f, 0.5f, 1, 1 };
            unselectedColor = new float[] { 1, 1, 1, 1 };
        }

        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                selected = value;
                SetNeedsDisplay();
            }
        }

        public EWPaint Paint
        {
            set
            {
                paint = value;
                SetNeedsDisplay();
            }
        }

        /// <summary>
        /// A marker pointing up at the bar, filled to show whether it is selected, with the stop's
        /// colour in a square below.
        /// </summary>
        public override void Draw(RectangleF rect)
        {
            CGContext vContext = UIGraphics.GetCurrentContext();
            vContext.SetFillColor(selected ? selectedColor : unselectedColor);
            vContext.MoveTo(10, 0);
            vContext.AddLineToPoint(20, 7);
            vContext.AddLineToPoint(0, 7);
            vContext.ClosePath();
            // A triangle 20 points wide and 7 high, with its point at the top centre.
            vContext.DrawPath(CGPathDrawingMode.FillStroke);
            // The 20 by 20 body under the triangle, in the same colour.
            vContext.FillRect(new RectangleF(0, 7, 20, 20));
            if (paint != null)
            {
                vContext.SetFillColor(Converters.EWColorConverter.ToComponents(MTGradientStopEditor.StopsOf(paint)[index].Color));
                // The stop's colour, inset 3 points inside the body.
                vContext.FillRect(new RectangleF(3, 10, 14, 14));
            }
        }
    }
}
