namespace Meltetix.MonoTouch.Views
{
    using System;
    using System.Drawing;

    using global::MonoTouch.Foundation;
    using global::MonoTouch.UIKit;

    /// <summary>
    /// Colour swatch that acts as a button; a long press asks for deletion.
    /// </summary>
    public class MTColorViewButton : MTColorView {

        private EventHandler pressedListeners;
        private EventHandler deleteListeners;
        private bool inTouch;
        private UILongPressGestureRecognizer recognizer;
        /// <summary>
        /// Set once a long press is handled, so the touch that follows is not also taken as a tap.
        /// </summary>
        private bool handledGesture = false;

        public event EventHandler PressedEvent
        {
            add
            {
            }
            remove
            {
            }
        }

        public event EventHandler DeleteEvent
        {
            add
            {
            }
            remove
            {
            }
        }

        public MTColorViewButton(RectangleF aRect)
            : base(aRect)
        {
        }

        public MTColorViewButton()
            : base()
        {
        }

        /// <summary>
        /// Exported so the long-press recogniser can reach it by selector.
        /// </summary>
        [Export("HandleGesture")]
        public void HandleGesture()
        {
        }

        public void DeleteFavoriteCallback(int aIndex)
        {
        }

        public override void TouchesBegan(NSSet touches, UIEvent evt)
        {
        }

        public override void TouchesEnded(NSSet touches, UIEvent evt)
        {
        }

        public override void TouchesCancelled(NSSet touches, UIEvent evt)
        {
        }

        public override void Draw(RectangleF rect)
        {
        }
    }
}
