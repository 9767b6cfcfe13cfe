/*
 * Base for toolbar buttons that draw themselves in three layers: an ornament showing a Selected,
 * Sticky or StickyPressed state, an optional subclass background, then the image, shifted slightly
 * while pressed. The State setter redraws the button and notifies StateChanged listeners, then
 * notifies BecameActive listeners when the new state is Selected or Sticky. Touches set and clear
 * the pressed flag and raise Tapped and Untapped. The image is either a fixed UIImage or comes
 * from a ToolbarButtonImage per state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using IxdeRia.Core;
using IxdeRia.Graphics;
using Meltetix.TouchDraw.Editor.Views;
using MonoTouch.UIKit;
using Meltetix.TouchDraw.Editor.Toolbar;
using MonoTouch.CoreGraphics;


namespace Meltetix.TouchDraw.Editor.Views
{
    public abstract class AbstractToolbarButton : UIButton, ToolbarButton
    {
        /// <summary>
        /// The colour pair passed to Dot.Get for the Selected ornament.
        /// </summary>
        public static readonly EWColor Selected_COLOR1 = new EWColor (0.31f, 0.31f, 0.31f);
        public static readonly EWColor Selected_COLOR2 = new EWColor (0.34f, 0.34f, 0.41f);

        public static readonly EWColor Sticky_COLOR1 = new EWColor (0.51f, 0.31f, 0.31f);
        public static readonly EWColor Sticky_COLOR2 = new EWColor (0.54f, 0.54f, 0.61f);

        public static readonly EWColor PRESSED_COLOR1 = new EWColor (0.61f, 0.31f, 0.31f);
        public static readonly EWColor PRESSED_COLOR2 = new EWColor (0.51f, 0.51f, 0.61f);

        private bool nested;

        /// <summary>
        /// Set and cleared by touches, and read by DrawImage to choose the pressed placement. For a
        /// button built from a UIImage, DrawImage overwrites it from UIButton.Selected on every
        /// draw.
        /// </summary>
        private bool pressed;

        private ToolbarButtonState state;

        private readonly ToolbarButtonImage buttonImage;
        /// <summary>
        /// Each image constructor sets only one of buttonImage and image. When image is not null,
        /// DrawImage uses it instead of buttonImage.
        /// </summary>
        private readonly UIImage image;

        private ToolbarButtonGroup group;
        private TDMTToolbarView toolbar;
        private Action<ToolbarButton> stateChanged;
        private Action<ToolbarButton> becameActive;
        private UIImage buttonPressedBackground;

        public abstract string ButtonId {get;}

        /// <summary>
        /// The size a toolbar gives each button.
        /// </summary>
        public const float ButtonWidth = 44;
        public const float ButtonHeight = 44;

        /// <summary>
        /// The colour laid over a chosen group button.
        /// </summary>
        protected readonly float[] Overlay = { 0.31f, 0.32f, 0.38f, 0.5f };

        /// <summary>
        /// Raised when a finger comes down on the button and when it lifts.
        /// </summary>
        public event EventHandler Tapped;
        public event EventHandler Untapped;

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

        public ToolbarButtonGroup ButtonGroup {get {return group;} set {group = value;}}

        public bool IsNested {get {return nested;} set {nested = value;}}

        public bool IsPressed {get {return pressed;} set {pressed = value;}}

        /// <summary>
        /// A change redraws the button and is broadcast; becoming Selected or Sticky makes the
        /// button the active one of its group.
        /// </summary>
        public virtual ToolbarButtonState State {
            get {return state;}
            set {
                // Setting the current state again returns here, so listeners hear only real
                // changes. On a change, StateChanged fires before BecameActive.
                if (state == value)
                    return;
                state = value;
                SetNeedsDisplay ();
                BroadcastChange (this);
                if ((value == ToolbarButtonState.Selected || value == ToolbarButtonState.Sticky) && becameActive != null)
                    becameActive (this);
            }
        }

        public EWColor StrokeColor {get; set;}

        public EWColor FillColor {get; set;}

        public ToolbarButtonImage ButtonImage {get {return buttonImage;}}

        public event Action<ToolbarButton> BecameActive
        {
            add {becameActive += value;}
            remove {becameActive -= value;}
        }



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

        

        /// <summary>
        /// The layers are drawn in this order, so the image ends up on top of the ornament and any
        /// background.
        /// </summary>
        public override void Draw (RectangleF rect)
        {
            var vContext = UIGraphics.GetCurrentContext ();

            this.DrawOrnament(vContext, rect);
            
            DrawBackgroundImage(vContext,  rect);
            DrawImage (vContext, rect);
        }

        /// <summary>
        /// Works on its own copy of the rectangle, shrunk by 4 in width and 2 in height and moved
        /// to (2,1). For a 44 by 44 button that gives 40 by 42. Selected draws a dot inset 3 on
        /// each side, starting 5 above the top and 8 high: x 5, y -4 (rounded to screen scale),
        /// width 34. Sticky and StickyPressed draw a dot 13 high starting 9 above the top. Any
        /// other state draws nothing.
        /// </summary>
        public virtual void DrawOrnament (CGContext aContext, RectangleF aRect)
        {
            aRect.Width -= 4;
            aRect.Height -= 2;
            aRect.X = 2;
            aRect.Y = 1;
            var vBuffer = 3;
            if (state == ToolbarButtonState.Selected || state == ToolbarButtonState.Sticky  || state == ToolbarButtonState.StickyPressed)
            {
                if (state == ToolbarButtonState.Selected)
                {
                    Dot.Get(Selected_COLOR1, Selected_COLOR2).Draw (aContext, new RectangleF(aRect.Left + vBuffer, UIScreen.MainScreen.RoundToScreenScale(aRect.Top - 5), 
                                                                                    aRect.Width - (vBuffer * 2), 5 + vBuffer));
                }
                if (state == ToolbarButtonState.StickyPressed)
                {
                    Dot.PRESSED.Draw (aContext, new RectangleF(aRect.Left +(vBuffer), UIScreen.MainScreen.RoundToScreenScale(aRect.Top - ((3 * vBuffer))), 
                                                                                    aRect.Width - (vBuffer * 2), 4 + (vBuffer * 3)));
                }
                if (state == ToolbarButtonState.Sticky)
                {
                    Dot.STICKY.Draw (aContext, new RectangleF(aRect.Left +(vBuffer), UIScreen.MainScreen.RoundToScreenScale(aRect.Top - ((3 * vBuffer))), 
                                                                                        aRect.Width - (vBuffer * 2), 4 + (vBuffer * 3)));
                }
            }
        }

        /// <summary>
        /// aRect is the rectangle Draw received. RectangleF is a struct, so DrawOrnament's inset
        /// changed only its own copy. The image is centred. Pressed draws it 2 points larger and
        /// half a point up and left. Unpressed draws it at its own size, half a point down and
        /// right. For example, a 24 by 24 image in a 44 by 44 rectangle starts at (10,10). It is
        /// drawn at (10.5,10.5) with size 24, or when pressed at (9.5,9.5) with size 26.
        /// </summary>
        public virtual void DrawImage (CGContext aContext, RectangleF aRect)
        {
            var vImage = image != null ? image : buttonImage.GetImage(state);
            if (image != null)
                pressed = this.Selected;

            if (vImage != null)
            {
                float vImageWidth = vImage.Size.Width;
                float vImageHeight = vImage.Size.Height;

                if (pressed)
                {
                    RectangleF vRect = new RectangleF (aRect.Left + (aRect.Width - vImageWidth) / 2, aRect.Top + (aRect.Height - vImageHeight) / 2, vImageWidth + 2, vImageHeight + 2);
                    UIScreen.MainScreen.RoundToScreenScale (ref vRect);

                    vImage.Draw (new RectangleF (vRect.X - 0.5f, vRect.Y - 0.5f, vRect.Width, vRect.Height));
                }
                else
                {
                    RectangleF vRect = new RectangleF (aRect.Left + (aRect.Width - vImageWidth) / 2, aRect.Top + (aRect.Height - vImageHeight) / 2, vImageWidth, vImageHeight);
                    UIScreen.MainScreen.RoundToScreenScale (ref vRect);

                    vImage.Draw(new RectangleF (vRect.X + 0.5f, vRect.Y + 0.5f, vRect.Width, vRect.Height));
                }
            }
        }

        /// <summary>
        /// An empty hook for subclasses, drawn between the ornament and the image.
        /// </summary>
        public virtual void DrawBackgroundImage (CGContext aContext, RectangleF aRect)
        {
        }

        /// <summary>
        /// Shows the button anew after what it shows changed.
        /// </summary>
        protected void UpdateFromDescriptor (object aDescriptor)
        {
            SetNeedsDisplay ();
        }

        /// <summary>
        /// Lays a colour (red, green, blue, alpha) over the whole button.
        /// </summary>
        protected void MaskButton (CGContext aContext, RectangleF aRect, float[] aColor)
        {
            aContext.SetFillColor (aColor);
            aContext.FillRect (aRect);
        }

        /// <summary>
        /// Marks the button pressed and requests a redraw before raising Tapped.
        /// </summary>
        public override void TouchesBegan (global::MonoTouch.Foundation.NSSet touches, UIEvent evt)
        {
            base.TouchesBegan (touches, evt);

            pressed = true;
            SetNeedsDisplay ();
            if (Tapped != null)
                Tapped (this, EventArgs.Empty);
        }


        /// <summary>
        /// Clears pressed and requests a redraw, then raises Untapped.
        /// </summary>
        public override void TouchesEnded (global::MonoTouch.Foundation.NSSet touches, UIEvent evt)
        {
            base.TouchesEnded (touches, evt);

            pressed = false;
            SetNeedsDisplay ();
            if (Untapped != null)
                Untapped (this, EventArgs.Empty);
        }


        /// <summary>
        /// A cancelled touch clears pressed and redraws but raises no Untapped. A Tapped listener
        /// may therefore get no matching end event.
        /// </summary>
        public override void TouchesCancelled (global::MonoTouch.Foundation.NSSet touches, UIEvent evt)
        {
            base.TouchesCancelled (touches, evt);

            pressed = false;
            SetNeedsDisplay ();
        }
    }
}
