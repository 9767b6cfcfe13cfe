/*
 * Grid of colour cells in which the columns step through hue and the rows through value, all at
 * one saturation. Cells are drawn one by one and reported to listeners on touch. Setting the grid
 * size or the saturation requests a redraw. A touch or drag is mapped to the cell under it,
 * clamped to the grid, and that cell's colour goes to the listeners fully opaque.
 */
namespace Meltetix.MonoTouch.Views
{
    using System.Drawing;

    using IxdeRia;
    using global::MonoTouch.CoreGraphics;
    using global::MonoTouch.Foundation;
    using global::MonoTouch.UIKit;

    public class MTColorSquare : UIView
    {
        private float divX;
        private float divY;
        private float saturation;

        public MTColorSquare(RectangleF aRect)
            : base(aRect)
        {
            // 12 columns and 8 rows by default. They are stored as floats so the divisions in
            // drawing and hit-testing are not integer divisions.
            divX = 12;
            divY = 8;
            saturation = 1;
        }

        public MTColorSquare()
            : this(RectangleF.Empty)
        {
        }

        public int HorizontalDivisions
        {
            set
            {
                divX = value;
                SetNeedsDisplay();
            }
        }

        public int VerticalDivisions
        {
            set
            {
                divY = value;
                SetNeedsDisplay();
            }
        }

        public float Saturation
        {
            set
            {
                saturation = value;
                SetNeedsDisplay();
            }
        }

        private ColorSelected colorSelectionListeners;

        public event ColorSelected ColorSelectionListeners
        {
            add
            {
                colorSelectionListeners += value;
            }
            remove
            {
                colorSelectionListeners -= value;
            }
        }

        /// <summary>
        /// The hue runs across the columns and the value down the rows.
        /// </summary>
        private float[] ColorOfCell(int aColumn, int aRow)
        {
            // For example, with 12 columns and 8 rows, column 3 row 2 gives hue 0.25 and value
            // 0.75. Row 0 has full value, and the last row stops at 0.125, never reaching 0.
            return MTColorWheel.ToRgb(aColumn / divX, saturation, 1 - aRow / divY);
        }

        public override void Draw(RectangleF rect)
        {
            CGContext vContext = UIGraphics.GetCurrentContext();
            // Cell size comes from the bounds, so the grid always fills the view whatever its
            // size.
            float vWidth = Bounds.Width / divX, vHeight = Bounds.Height / divY;
            for (int x = 0; x < divX; x++)
            {
                for (int y = 0; y < divY; y++)
                {
                    vContext.SetFillColor(ColorOfCell(x, y));
                    vContext.FillRect(new RectangleF(x * vWidth, y * vHeight, vWidth, vHeight));
                }
            }
        }

        public override void TouchesBegan(NSSet touches, UIEvent aEvent)
        {
            HandleTouch(touches);
        }

        public override void TouchesMoved(NSSet touches, UIEvent aEvent)
        {
            HandleTouch(touches);
        }

        private void HandleTouch(NSSet aTouches)
        {
            PointF vPoint = ((UITouch) aTouches.AnyObject).LocationInView(this);
            // Points outside the view, reached while dragging, are clamped to the first or last
            // cell; for example, x = -5 gives column 0, and an x past the right edge gives the
            // last column.
            int vColumn = (int) System.Math.Min(divX - 1, System.Math.Max(0, vPoint.X / (Bounds.Width / divX)));
            int vRow = (int) System.Math.Min(divY - 1, System.Math.Max(0, vPoint.Y / (Bounds.Height / divY)));
            float[] vColor = ColorOfCell(vColumn, vRow);
            if (colorSelectionListeners != null)
            {
                // The reported alpha is always 1; the grid has no opacity.
                colorSelectionListeners(vColor[0], vColor[1], vColor[2], 1);
            }
        }
    }
}
