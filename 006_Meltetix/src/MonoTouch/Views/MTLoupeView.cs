namespace Meltetix.MonoTouch.Views
{
    using System.Drawing;

    using IxdeRia.Graphics;
    using global::MonoTouch.CoreGraphics;
    using global::MonoTouch.UIKit;

    /// <summary>
    /// Round magnifier over a point of another view. Each Draw first renders that view into a
    /// one-pixel bitmap, offset so the point lands on that pixel, and keeps its red, green and
    /// blue. It then draws the magnified image clipped to a circle, with a ring in the picked
    /// colour, and passes the colour to its listeners. Setting ViewPoint requests the redraw, so
    /// each move yields one reported colour.
    /// </summary>
    public class MTLoupeView : UIView
    {
        private int b;
        private int g;
        private int r;
        private float rotation;
        private PointF viewPoint;
        private UIView viewToMagnify;
        private float xFactor;
        private float yFactor;

        private SelectedColorWithLoupe selectedColorListeners;

        /// <summary>
        /// The loupe is a 100 point circle that shows the view twice as large.
        /// </summary>
        public MTLoupeView()
            : base(new RectangleF(0, 0, 100, 100))
        {
            xFactor = 2;
            yFactor = 2;
            BackgroundColor = UIColor.Clear;
        }

        public UIView ViewToMagnify
        {
            set
            {
                viewToMagnify = value;
            }
        }

        /// <summary>
        /// The loupe stands above the finger, so the finger does not hide it.
        /// </summary>
        public PointF TouchPoint
        {
            set
            {
                Center = new PointF(value.X, value.Y - Bounds.Height * 0.75f);
            }
        }

        public PointF ViewPoint
        {
            set
            {
                viewPoint = value;
                SetNeedsDisplay();
            }
        }

        /// <summary>
        /// Shows the magnified view around the point and reports the colour of the pixel under it,
        /// read by rendering the view into a one-pixel bitmap.
        /// </summary>
        public override void Draw(RectangleF rect)
        {
            byte[] vPixel = new byte[4];
            // One pixel with 8 bits per channel, 4 bytes per row, and alpha last and
            // premultiplied; the bytes are written straight into vPixel.
            using (CGBitmapContext vBitmap = new CGBitmapContext(vPixel, 1, 1, 8, 4, CGColorSpace.CreateDeviceRGB(), CGImageAlphaInfo.PremultipliedLast))
            {
                // Shifting by the point puts it at the bitmap's origin, so the single pixel is the
                // one under the point.
                vBitmap.TranslateCTM(-viewPoint.X, -viewPoint.Y);
                viewToMagnify.Layer.RenderInContext(vBitmap);
            }
            // The values are premultiplied, so over a partly transparent area they come out darker
            // than the colour itself.
            r = vPixel[0];
            g = vPixel[1];
            b = vPixel[2];

            CGContext vContext = UIGraphics.GetCurrentContext();
            vContext.SaveState();
            vContext.AddEllipseInRect(Bounds);
            vContext.Clip();
            // The magnified image is rotated about the loupe's centre, scaled, and shifted so the
            // point sits at the centre.
            Rotate(vContext, rotation, new PointF(Bounds.Width / 2, Bounds.Height / 2));
            vContext.TranslateCTM(Bounds.Width / 2, Bounds.Height / 2);
            vContext.ScaleCTM(xFactor, yFactor);
            vContext.TranslateCTM(-viewPoint.X, -viewPoint.Y);
            viewToMagnify.Layer.RenderInContext(vContext);
            // Restoring removes the clip and transforms before the ring is drawn.
            vContext.RestoreState();
            vContext.SetStrokeColor(r / 255f, g / 255f, b / 255f, 1);
            vContext.SetLineWidth(4);
            // The ring is inset 2 points so the 4-point line stays inside the bounds.
            vContext.AddEllipseInRect(new RectangleF(2, 2, Bounds.Width - 4, Bounds.Height - 4));
            vContext.StrokePath();

            if (selectedColorListeners != null)
            {
                selectedColorListeners(r, g, b);
            }
        }

        public void Rotate(CGContext aContext, float aDegrees, PointF aPoint)
        {
            aContext.TranslateCTM(aPoint.X, aPoint.Y);
            // Converts degrees to radians for the rotation.
            aContext.ConcatCTM(CGAffineTransform.MakeRotation(aDegrees * (float) System.Math.PI / 180));
            aContext.TranslateCTM(-aPoint.X, -aPoint.Y);
        }
        
        public event SelectedColorWithLoupe magnifierSelectedColorListeners {
            add {
                selectedColorListeners += value;
            }
            remove {
                selectedColorListeners -= value;
            }
        }
    }
}
