namespace Meltetix.MonoTouch.Views
{
    using System.Drawing;

    using IxdeRia;
    using global::MonoTouch.CoreAnimation;
    using global::MonoTouch.CoreGraphics;
    using global::MonoTouch.Foundation;
    using global::MonoTouch.UIKit;

    /// <summary>
    /// Hue ring around a saturation and value square; its HSV state is kept in h, s and v.
    /// </summary>
    public class MTColorWheel : UIView
    {
        private ColorSelected colorSelectionListeners;
        private readonly float[] color;
        private readonly UIImage colorRing;
        private readonly CAShapeLayer grayLayer;
        private readonly CALayer imageLayer;
        private readonly CAShapeLayer innerRing;
        private readonly CAShapeLayer outerRing;
        private readonly CAShapeLayer whiteLayer;
        /// <summary>
        /// The ring is 30 points wide and is inset 10 points from the bounds.
        /// </summary>
        private const float circleWidth = 30;
        private const float degrees = 5.0f;
        /// <summary>
        /// The square is split into 21 steps per axis.
        /// </summary>
        private const int divisions = 21;
        private float h;
        /// <summary>
        /// Records whether the drag started in the ring or in the square, so a drag keeps changing
        /// one part only.
        /// </summary>
        private bool inRing;
        private bool inSquare;
        /// <summary>
        /// Set while a property update is applied, so that change is not sent back out to
        /// listeners.
        /// </summary>
        private bool inUpdate;
        private const float inset = 10.0f;
        private CGPath ringPath;
        private float s;
        private float v;

        public MTColorWheel(RectangleF aRect)
            : base(aRect)
        {
        }

        public float H
        {
            set
            {
            }
        }

        public float S
        {
            set
            {
            }
        }

        public float V
        {
            set
            {
            }
        }

        public event ColorSelected ColorSelectionListeners
        {
            add
            {
            }
            remove
            {
            }
        }

        public override void Draw(RectangleF rect)
        {
        }

        public override void TouchesBegan(NSSet touches, UIEvent aEvent)
        {
        }

        public override void TouchesMoved(NSSet touches, UIEvent aEvent)
        {
        }

        public override void TouchesEnded(NSSet touches, UIEvent evt)
        {
        }

        private void HandleTouch(UIEvent aEvent)
        {
        }
    }
}
