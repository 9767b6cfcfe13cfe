namespace Meltetix.MonoTouch.Views
{
    using System.Drawing;

    using IxdeRia.Graphics;
    using Meltetix.MonoTouch.Converters;
    using Meltetix.MonoTouch.Drawing;
    using global::MonoTouch.CoreGraphics;
    using global::MonoTouch.UIKit;

    /// <summary>
    /// Magnifier view; it keeps the last sampled colour as integer red, green and blue parts.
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

        public MTLoupeView()
        {
        }

        public UIView ViewToMagnify
        {
            set
            {
            }
        }

        public PointF TouchPoint
        {
            set
            {
            }
        }

        public PointF ViewPoint
        {
            set
            {
            }
        }

        public override void Draw(RectangleF rect)
        {
        }

        /// <summary>
        /// Rotates the drawing context by a value in degrees around the given point.
        /// </summary>
        public void Rotate(CGContext aContext, float aDegrees, PointF aPoint)
        {
        }
        
        public event SelectedColorWithLoupe magnifierSelectedColorListeners {
            add {
            }
            remove {
            }
        }
    }
}
