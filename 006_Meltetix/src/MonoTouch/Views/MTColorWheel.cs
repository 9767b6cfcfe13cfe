/*
 * Hue ring with a saturation–value square inside it, both drawn from the current h, s and v,
 * together with static conversions between RGB and HSV that MTColorSquare also uses. TouchesBegan
 * decides whether a touch started in the ring or in the square. Drags then change only that part,
 * the colour is converted to RGB and sent to listeners, and the view redraws. Setting H, S or V
 * from code only redraws and does not notify. All components run from 0 to 1.
 */
namespace Meltetix.MonoTouch.Views
{
    using System.Drawing;

    using IxdeRia;
    using global::MonoTouch.CoreAnimation;
    using global::MonoTouch.CoreGraphics;
    using global::MonoTouch.Foundation;
    using global::MonoTouch.UIKit;

    public class MTColorWheel : UIView
    {
        private ColorSelected colorSelectionListeners;
        /// <summary>
        /// RGBA of the last colour sent. Alpha stays 1 because only the first three entries are
        /// ever overwritten.
        /// </summary>
        private readonly float[] color;
        private readonly UIImage colorRing;
        private readonly CAShapeLayer grayLayer;
        private readonly CALayer imageLayer;
        private readonly CAShapeLayer innerRing;
        private readonly CAShapeLayer outerRing;
        private readonly CAShapeLayer whiteLayer;
        /// <summary>
        /// The ring is 30 points thick and drawn in 5-degree arcs, the square is a grid of 21 by 21
        /// cells, and the ring sits 10 points in from the view's edge.
        /// </summary>
        private const float circleWidth = 30;
        private const float degrees = 5.0f;
        private const int divisions = 21;
        private float h;
        private bool inRing;
        /// <summary>
        /// Set in TouchesBegan and cleared in TouchesEnded. A touch that starts outside both the
        /// ring and the square does nothing until it is lifted.
        /// </summary>
        private bool inSquare;
        private bool inUpdate;
        private const float inset = 10.0f;
        private CGPath ringPath;
        private float s;
        private float v;

        public MTColorWheel(RectangleF aRect)
            : base(aRect)
        {
            color = new float[] { 0, 0, 0, 1 };
        }

        public float H
        {
            set
            {
                h = value;
                SetNeedsDisplay();
            }
        }

        public float S
        {
            set
            {
                s = value;
                SetNeedsDisplay();
            }
        }

        public float V
        {
            set
            {
                v = value;
                SetNeedsDisplay();
            }
        }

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
        /// The ring's centre and outer radius, and the square inside the ring.
        /// </summary>
        private PointF RingCenter
        {
            get
            {
                return new PointF(Bounds.Width / 2, Bounds.Height / 2);
            }
        }

        private float Radius
        {
            get
            {
                // For example, a 300 by 300 view gives radius 140, so the ring spans 110 to 140
                // from the centre.
                return System.Math.Min(Bounds.Width, Bounds.Height) / 2 - inset;
            }
        }

        private RectangleF Square
        {
            get
            {
                // The square fits inside the ring's inner edge: 0.7 of the inner radius is just
                // under the 1/√2 a square's half-side needs to fit in that circle. For example, an
                // inner radius of 110 gives a 154-point square.
                float vHalf = (Radius - circleWidth) * 0.7f;
                return new RectangleF(RingCenter.X - vHalf, RingCenter.Y - vHalf, 2 * vHalf, 2 * vHalf);
            }
        }

        /// <summary>
        /// Hue, saturation and value (each from 0 to 1) as red, green and blue.
        /// </summary>
        public static float[] ToRgb(float aH, float aS, float aV)
        {
            // The hue wraps into [0,1) and is scaled to six sectors; vI picks the sector and vF
            // the position within it. For example, h = 0.25 gives vH 1.5, sector 1 and vF 0.5, so
            // at full saturation and value the result is (0.5, 1, 0).
            float vH = (aH - (float) System.Math.Floor(aH)) * 6;
            int vI = (int) vH;
            float vF = vH - vI;
            float vP = aV * (1 - aS), vQ = aV * (1 - aS * vF), vT = aV * (1 - aS * (1 - vF));
            switch (vI)
            {
                case 0: return new[] { aV, vT, vP, 1f };
                case 1: return new[] { vQ, aV, vP, 1f };
                case 2: return new[] { vP, aV, vT, 1f };
                case 3: return new[] { vP, vQ, aV, 1f };
                case 4: return new[] { vT, vP, aV, 1f };
                // Sector 5 falls through to the default.
                default: return new[] { aV, vP, vQ, 1f };
            }
        }

        /// <summary>
        /// Red, green and blue as hue, saturation and value.
        /// </summary>
        public static float[] ToHsv(float aR, float aG, float aB)
        {
            float vMax = System.Math.Max(aR, System.Math.Max(aG, aB));
            float vDelta = vMax - System.Math.Min(aR, System.Math.Min(aG, aB));
            // The hue is set by the largest channel, in sixths: red gives -1 to 1, green 1 to 3
            // and blue 3 to 5. With no spread, as for grey, the hue is 0.
            float vH = vDelta == 0 ? 0 : vMax == aR ? (aG - aB) / vDelta : vMax == aG ? 2 + (aB - aR) / vDelta : 4 + (aR - aG) / vDelta;
            // Dividing vH by 6, adding 1 and taking modulo 1 brings a negative red-sector hue into
            // [0,1); for example, magenta (1, 0, 1) gives vH -1 and hue 5/6. Black gets saturation
            // 0 so nothing is divided by zero.
            return new[] { (vH / 6 + 1) % 1, vMax == 0 ? 0 : vDelta / vMax, vMax };
        }

        /// <summary>
        /// The ring in steps of the given degrees, then the square of the current hue in its
        /// divisions, with the chosen colour marked.
        /// </summary>
        public override void Draw(RectangleF rect)
        {
            CGContext vContext = UIGraphics.GetCurrentContext();
            vContext.SetLineWidth(circleWidth);
            // 72 arcs of 5 degrees each; each arc's hue is its starting angle divided by 360.
            for (float vAngle = 0; vAngle < 360; vAngle += degrees)
            {
                float[] vRgb = ToRgb(vAngle / 360, 1, 1);
                vContext.SetStrokeColor(vRgb[0], vRgb[1], vRgb[2], 1);
                // The arc is stroked at the middle of the ring, half the ring's width in from the
                // outer radius, so the 30-point line covers the whole ring.
                vContext.AddArc(RingCenter.X, RingCenter.Y, Radius - circleWidth / 2, vAngle * (float) System.Math.PI / 180, (vAngle + degrees) * (float) System.Math.PI / 180, false);
                vContext.StrokePath();
            }
            RectangleF vSquare = Square;
            float vCell = vSquare.Width / divisions;
            for (int x = 0; x < divisions; x++)
            {
                for (int y = 0; y < divisions; y++)
                {
                    // Columns step saturation from 0 to 1 and rows step value from 1 down to 0.
                    // Dividing by divisions - 1 lets the last column and row reach the ends
                    // exactly.
                    vContext.SetFillColor(ToRgb(h, x / (float) (divisions - 1), 1 - y / (float) (divisions - 1)));
                    vContext.FillRect(new RectangleF(vSquare.X + x * vCell, vSquare.Y + y * vCell, vCell, vCell));
                }
            }
            vContext.SetStrokeColor(1, 1, 1, 1);
            vContext.SetLineWidth(2);
            // An 8-point marker centred on the current saturation and value, using the same
            // mapping HandleTouch uses.
            vContext.StrokeRect(new RectangleF(vSquare.X + s * vSquare.Width - 4, vSquare.Y + (1 - v) * vSquare.Height - 4, 8, 8));
        }

        public override void TouchesBegan(NSSet touches, UIEvent aEvent)
        {
            PointF vPoint = ((UITouch) touches.AnyObject).LocationInView(this);
            float vDistance = Distance(vPoint);
            // The ring is measured inwards from the outer radius by its width; a touch on neither
            // part leaves both flags false.
            inRing = vDistance <= Radius && vDistance >= Radius - circleWidth;
            inSquare = Square.Contains(vPoint);
            HandleTouch(touches);
        }

        public override void TouchesMoved(NSSet touches, UIEvent aEvent)
        {
            HandleTouch(touches);
        }

        public override void TouchesEnded(NSSet touches, UIEvent evt)
        {
            // The final position is applied before the flags are cleared.
            HandleTouch(touches);
            inRing = false;
            inSquare = false;
        }

        private float Distance(PointF aPoint)
        {
            return (float) System.Math.Sqrt((aPoint.X - RingCenter.X) * (aPoint.X - RingCenter.X) + (aPoint.Y - RingCenter.Y) * (aPoint.Y - RingCenter.Y));
        }

        /// <summary>
        /// A drag in the ring sets the hue from the angle, one in the square the saturation and
        /// value; the colour goes to the listeners.
        /// </summary>
        private void HandleTouch(NSSet aTouches)
        {
            PointF vPoint = ((UITouch) aTouches.AnyObject).LocationInView(this);
            if (inRing)
            {
                // Atan2 returns -π to π. Dividing by 2π, adding 1 and taking modulo 1 maps it into
                // [0,1); for example, a touch straight above the centre, where y is smaller, gives
                // -π/2 and hue 0.75.
                h = (float) ((System.Math.Atan2(vPoint.Y - RingCenter.Y, vPoint.X - RingCenter.X) / (2 * System.Math.PI) + 1) % 1);
            }
            else if (inSquare)
            {
                RectangleF vSquare = Square;
                // Clamped so that dragging out of the square pins saturation and value at their
                // edge values.
                s = System.Math.Max(0, System.Math.Min(1, (vPoint.X - vSquare.X) / vSquare.Width));
                v = System.Math.Max(0, System.Math.Min(1, 1 - (vPoint.Y - vSquare.Y) / vSquare.Height));
            }
            else
            {
                return;
            }
            SetNeedsDisplay();
            float[] vRgb = ToRgb(h, s, v);
            // Only RGB is copied, so the stored alpha stays 1.
            System.Array.Copy(vRgb, color, 3);
            if (!inUpdate && colorSelectionListeners != null)
            {
                colorSelectionListeners(color[0], color[1], color[2], color[3]);
            }
        }
    }
}
