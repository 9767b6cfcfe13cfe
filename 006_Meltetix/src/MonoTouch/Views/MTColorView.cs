namespace Meltetix.MonoTouch.Views
{
    using System.Drawing;

    using IxdeRia;
    using IxdeRia.Graphics;
    using global::MonoTouch.CoreGraphics;
    using global::MonoTouch.UIKit;

    /// <summary>
    /// Swatch that draws a colour held as a component array of red, green, blue and opacity.
    /// </summary>
    public class MTColorView : UIView
    {
        private readonly float[] components;
        private bool borderVisible;
        private readonly EWColor borderColor;

        public MTColorView(RectangleF aRect)
            : base(aRect)
        {
        }

        public MTColorView()
            : base()
        {
        }

        public bool BorderVisible
        {
            set
            {
            }
        }

        public float[] Components
        {
            set
            {
            }
        }

        /// <summary>
        /// The single-channel setters each change one entry of the component array.
        /// </summary>
        public float Red
        {
            set
            {
            }
        }

        public float Green
        {
            set
            {
            }
        }

        public float Blue
        {
            set
            {
            }
        }

        public float Opacity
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
