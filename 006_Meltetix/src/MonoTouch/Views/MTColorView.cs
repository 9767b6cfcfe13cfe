/*
 * View that fills its bounds with one RGBA colour and can outline itself in mid-grey. The colour
 * is kept as four float components, each from 0 to 1, which can be changed as a whole or one at a
 * time; every change requests a redraw.
 */
namespace Meltetix.MonoTouch.Views
{
    using System.Drawing;

    using IxdeRia;
    using IxdeRia.Graphics;
    using global::MonoTouch.CoreGraphics;
    using global::MonoTouch.UIKit;

    public class MTColorView : UIView
    {
        private readonly float[] components;
        private bool borderVisible;
        private readonly EWColor borderColor;

        public MTColorView(RectangleF aRect)
            : base(aRect)
        {
            // Starts as opaque black.
            components = new float[] { 0, 0, 0, 1 };
            borderColor = new EWColor(0.5f, 0.5f, 0.5f);
        }

        public MTColorView()
            : this(RectangleF.Empty)
        {
        }

        public bool BorderVisible
        {
            set
            {
                borderVisible = value;
                SetNeedsDisplay();
            }
        }

        public float[] Components
        {
            get
            {
                // The getter returns the live array, so a caller changing its elements alters the
                // colour without a redraw being requested.
                return components;
            }
            set
            {
                // Copies exactly four values into the existing array, so the caller's array is not
                // kept. The value must have at least four elements, or Array.Copy throws.
                System.Array.Copy(value, components, 4);
                SetNeedsDisplay();
            }
        }

        public float Red
        {
            set
            {
                components[0] = value;
                SetNeedsDisplay();
            }
        }

        public float Green
        {
            set
            {
                components[1] = value;
                SetNeedsDisplay();
            }
        }

        public float Blue
        {
            set
            {
                components[2] = value;
                SetNeedsDisplay();
            }
        }

        public float Opacity
        {
            set
            {
                components[3] = value;
                SetNeedsDisplay();
            }
        }

        public override void Draw(RectangleF rect)
        {
            CGContext vContext = UIGraphics.GetCurrentContext();
            vContext.SetFillColor(components);
            vContext.FillRect(Bounds);
            if (borderVisible)
            {
                // R, G and B are divided by 255 to get the 0 to 1 range the context expects.
                vContext.SetStrokeColor(borderColor.R / 255f, borderColor.G / 255f, borderColor.B / 255f, 1);
                vContext.StrokeRect(Bounds);
            }
        }
    }
}
