using System;
using System.ComponentModel;
using System.Drawing;
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Styles;
using Meltetix.TouchDraw.Editor.Views;
using MonoTouch.UIKit;
using Meltetix.TouchDraw.Editor.Toolbar;
using MonoTouch.CoreGraphics;
using Meltetix.MonoTouch.Controls;


namespace Meltetix.TouchDraw.Editor.Views
{
    /// <summary>
    /// Toolbar button that draws a state ornament and then a centred icon, taken either from a
    /// fixed UIImage or from a per-state ToolbarButtonImage.
    /// </summary>
    public abstract class AbstractToolbarButton : UIButton, ToolbarButton
    {
        public static readonly EWColor Selected_COLOR1 = new EWColor (0.31f, 0.31f, 0.31f);
        public static readonly EWColor Selected_COLOR2 = new EWColor (0.34f, 0.34f, 0.41f);

        public static readonly EWColor Sticky_COLOR1 = new EWColor (0.51f, 0.31f, 0.31f);
        public static readonly EWColor Sticky_COLOR2 = new EWColor (0.54f, 0.54f, 0.61f);

        public static readonly EWColor PRESSED_COLOR1 = new EWColor (0.61f, 0.31f, 0.31f);
        public static readonly EWColor PRESSED_COLOR2 = new EWColor (0.51f, 0.51f, 0.61f);

        private bool nested;

        private bool pressed;

        private ToolbarButtonState state;

        private readonly ToolbarButtonImage buttonImage;
        private readonly UIImage image;

        private ToolbarButtonGroup group;
        private TDMTToolbarView toolbar;
        private Action<ToolbarButton> stateChanged;
        private UIImage buttonPressedBackground;

        public abstract string ButtonId {get;}

        protected AbstractToolbarButton()
        {
        }

        protected AbstractToolbarButton(UIImage aImage)
        {
            image = aImage;
        }

        protected AbstractToolbarButton(ToolbarButtonImage aImage)
        {
            buttonImage = aImage;
        }


        public virtual bool IsDefault {get {return false;}}

        public TDMTToolbarView Toolbar {set {toolbar = value;}}

        public ToolbarButtonGroup ButtonGroup {set {group = value;}}

        public bool IsNested {set {nested = value;}}

        public bool IsPressed {set {pressed = value;}}

        public virtual ToolbarButtonState ButtonState {set {state = value;}}



        public event Action<ToolbarButton> StateChanged
        {
            add {stateChanged += value;}
            remove {stateChanged -= value;}
        }

        protected void BroadcastChange (AbstractToolbarButton aButton)
        {
            if (stateChanged != null)
                stateChanged (aButton);
        }

        

        public override void Draw (RectangleF rect)
        {
            var vContext = UIGraphics.GetCurrentContext ();

            // Drawing order matters: the ornament first, then background and icon on top of it.
            this.DrawOrnament(vContext, rect);
            
            DrawBackgroundImage(vContext,  rect);
            DrawImage (vContext, rect);
        }

        public virtual void DrawOrnament (CGContext aContext, RectangleF aRect)
        {
            // Insets by 2 points each side horizontally and 1 vertically; e.g. a 44x30 rect
            // becomes 40x28 at (2,1).
            aRect.Width -= 4;
            aRect.Height -= 2;
            aRect.X = 2;
            aRect.Y = 1;
            var vBuffer = 3;
            if (state == ToolbarButtonState.Selected || state == ToolbarButtonState.Sticky  || state == ToolbarButtonState.StickyPressed)
            {
                if (state == ToolbarButtonState.Selected)
                {
                    // Selected gets a bar reaching 5 points above the inset top and 8 high; with
                    // Top 1 it starts at -4, rounded to screen scale.
                    Dot.Get(Selected_COLOR1, Selected_COLOR2).Draw (aContext, new MapRect(aRect.Left + vBuffer, UIScreen.MainScreen.RoundToScreenScale(aRect.Top - 5), 
                                                                                    aRect.Width - (vBuffer * 2), 5 + vBuffer));
                }
                if (state == ToolbarButtonState.StickyPressed)
                {
                    // Sticky states get a taller bar reaching 9 points above the top, 13 high.
                    Dot.PRESSED.Draw (aContext, new MapRect(aRect.Left +(vBuffer), UIScreen.MainScreen.RoundToScreenScale(aRect.Top - ((3 * vBuffer))), 
                                                                                    aRect.Width - (vBuffer * 2), 4 + (vBuffer * 3)));
                }
                if (state == ToolbarButtonState.Sticky)
                {
                    Dot.STICKY.Draw (aContext, new MapRect(aRect.Left +(vBuffer), UIScreen.MainScreen.RoundToScreenScale(aRect.Top - ((3 * vBuffer))), 
                                                                                        aRect.Width - (vBuffer * 2), 4 + (vBuffer * 3)));
                }
            }
        }

        public virtual void DrawImage (CGContext aContext, RectangleF aRect)
        {
            // A fixed image takes precedence; only when there is none is the state-based image
            // used, and then buttonImage must not be null.
            var vImage = image != null ? image : buttonImage.GetImage(state);
            // With a fixed image, the pressed look follows the UIKit Selected state and overrides
            // the touch-tracked value.
            if (image != null)
                pressed = this.State.HasFlag(UIControlState.Selected);

            if (vImage != null)
            {
                float vImageWidth = vImage.Size.Width;
                float vImageHeight = vImage.Size.Height;

                // Pressed draws 2 points larger and offset by -0.5 instead of +0.5, so the icon
                // appears to shift by one point.
                if (pressed)
                {
                    MapRect vRect = new MapRect (aRect.Left + (aRect.Width - vImageWidth) / 2, aRect.Top + (aRect.Height - vImageHeight) / 2, vImageWidth + 2, vImageHeight + 2);
                    UIScreen.MainScreen.RoundToScreenScale (ref vRect);

                    vImage.Draw (new RectangleF (vRect.X - 0.5f, vRect.Y - 0.5f, vRect.Width, vRect.Height));
                }
                else
                {
                    MapRect vRect = new MapRect (aRect.Left + (aRect.Width - vImageWidth) / 2, aRect.Top + (aRect.Height - vImageHeight) / 2, vImageWidth, vImageHeight);
                    UIScreen.MainScreen.RoundToScreenScale (ref vRect);

                    vImage.Draw(new RectangleF (vRect.X + 0.5f, vRect.Y + 0.5f, vRect.Width, vRect.Height));
                }
            }
        }

        public virtual void DrawBackgroundImage (CGContext aContext, RectangleF aRect)
        {
        }

        /// <summary>
        /// Touch handlers only toggle the pressed look and redraw; the base class still handles the
        /// control events.
        /// </summary>
        public override void TouchesBegan (global::MonoTouch.Foundation.NSSet touches, UIEvent evt)
        {
            base.TouchesBegan (touches, evt);

            pressed = true;
            SetNeedsDisplay ();
        }


        public override void TouchesEnded (global::MonoTouch.Foundation.NSSet touches, UIEvent evt)
        {
            base.TouchesEnded (touches, evt);

            pressed = false;
            SetNeedsDisplay ();
        }


        public override void TouchesCancelled (global::MonoTouch.Foundation.NSSet touches, UIEvent evt)
        {
            base.TouchesCancelled (touches, evt);

            pressed = false;
            SetNeedsDisplay ();
        }
    }
}
