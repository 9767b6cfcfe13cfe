namespace Meltetix.MonoTouch.Views
{
    using System.Drawing;

    using IxdeRia;
    using IxdeRia.Actions;
    using IxdeRia.Graphics;
    using global::MonoTouch.CoreGraphics;
    using global::MonoTouch.UIKit;

    /// <summary>
    /// Marker for one gradient stop; the index is the stop's position in the paint's stop list.
    /// </summary>
    public class MTGradientStopHandle : UIView
    {
        /// <summary>
        /// Fill colours are shared by all handles to mark the selected and unselected states.
        /// </summary>
        private static readonly float[] selectedColor;
        private static readonly float[] unselectedColor;
        private bool selected;
        private int index;
        private EWPaint paint;

        /// <summary>
        /// Fixed 20 by 27 frame.
        /// </summary>
        public MTGradientStopHandle(int aIndex)
            : base(new RectangleF(0, 0, 20, 27))
        {
        }

        public bool Selected
        {
            set
            {
            }
        }

        public EWPaint Paint
        {
            set
            {
            }
        }

        public override void Draw(RectangleF rect)
        {
        }
    }
}
