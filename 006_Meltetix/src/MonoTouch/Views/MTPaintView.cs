namespace Meltetix.MonoTouch.Views
{
    using System.Drawing;

    using IxdeRia.Graphics;
    using IxdeRia.Paths;
    using IxdeRia.Shapes;
    using Meltetix.MonoTouch.Drawing;
    using global::MonoTouch.CoreGraphics;
    using global::MonoTouch.UIKit;

    /// <summary>
    /// Small preview that renders a paint, with an optional border.
    /// </summary>
    public class MTPaintView : UIView
    {
        private EWColor borderColor;
        private readonly MTCanvas canvas;
        private bool borderVisible;
        private EWPaint paint;

        public MTPaintView(RectangleF aRect)
            : base(aRect)
        {
        }

        /// <summary>
        /// The parameterless form uses a fixed 75 by 75 frame.
        /// </summary>
        public MTPaintView()
            : base(new RectangleF(0, 0, 75, 75))
        {
        }

        public EWColor BorderColor
        {
            set
            {
            }
        }

        public bool BorderVisible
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
