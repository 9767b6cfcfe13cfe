namespace Meltetix.MonoTouch.Views
{
    using System.Drawing;

    using IxdeRia;
    using global::MonoTouch.CoreGraphics;
    using global::MonoTouch.Foundation;
    using global::MonoTouch.UIKit;

    /// <summary>
    /// Colour grid split into a set number of horizontal and vertical cells at a fixed saturation.
    /// </summary>
    public class MTColorSquare : UIView
    {
        private float divX;
        private float divY;
        private float saturation;

        public MTColorSquare(RectangleF aRect)
            : base(aRect)
        {
        }

        public MTColorSquare()
            : base()
        {
        }

        /// <summary>
        /// The division counts set the cell size used when drawing and when a touch is mapped to a
        /// colour.
        /// </summary>
        public int HorizontalDivisions
        {
            set
            {
            }
        }

        public int VerticalDivisions
        {
            set
            {
            }
        }

        public float Saturation
        {
            set
            {
            }
        }

        private ColorSelected colorSelectionListeners;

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

        private void HandleTouch(UIEvent aEvent)
        {
        }
    }
}
