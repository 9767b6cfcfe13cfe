/*
 * Colour swatch that acts as a button: a tap raises PressedEvent, and a long press asks whether to
 * delete the swatch, raising DeleteEvent if the user agrees. The border is shown while a finger is
 * down. handledGesture links the two paths, so the touch that triggered the long press is not also
 * counted as a tap.
 */
namespace Meltetix.MonoTouch.Views
{
    using System;
    using System.Drawing;

    using global::MonoTouch.Foundation;
    using global::MonoTouch.ObjCRuntime;
    using global::MonoTouch.UIKit;

    public class MTColorViewButton : MTColorView {

        private EventHandler pressedListeners;
        private EventHandler deleteListeners;
        private bool inTouch;
        private UILongPressGestureRecognizer recognizer;
        /// <summary>
        /// Set when a long press opens the delete question; TouchesEnded then skips the tap event,
        /// and the next touch clears it.
        /// </summary>
        private bool handledGesture = false;

        public event EventHandler PressedEvent
        {
            add
            {
                pressedListeners += value;
            }
            remove
            {
                pressedListeners -= value;
            }
        }

        public event EventHandler DeleteEvent
        {
            add
            {
                deleteListeners += value;
            }
            remove
            {
                deleteListeners -= value;
            }
        }

        public MTColorViewButton(RectangleF aRect)
            : base(aRect)
        {
            // The recognizer calls the exported HandleGesture selector on this view.
            recognizer = new UILongPressGestureRecognizer(this, new Selector("HandleGesture"));
            AddGestureRecognizer(recognizer);
        }

        public MTColorViewButton()
            : this(RectangleF.Empty)
        {
        }

        [Export("HandleGesture")]
        public async void HandleGesture()
        {
            // A long-press recognizer calls the handler on several state changes; only Began, once
            // per touch, opens the question.
            if (recognizer.State == UIGestureRecognizerState.Began && !handledGesture)
            {
                handledGesture = true;
                // Awaiting the alert hands control back to UIKit; DeleteFavoriteCallback runs only
                // after the user has answered.
                DeleteFavoriteCallback(await UIAlertViewEx.Show(this, "Delete Favorite", "Remove this colour from the favourites?", "Cancel", "Delete"));
            }
        }

        /// <summary>
        /// Receives the button of the delete question: 1 is Delete.
        /// </summary>
        public void DeleteFavoriteCallback(int aIndex)
        {
            if (aIndex == 1 && deleteListeners != null)
            {
                deleteListeners(this, EventArgs.Empty);
            }
        }

        public override void TouchesBegan(NSSet touches, UIEvent evt)
        {
            inTouch = true;
            // A new touch clears the long-press mark, so an earlier delete question does not
            // swallow this tap.
            handledGesture = false;
            BorderVisible = inTouch;
        }

        public override void TouchesEnded(NSSet touches, UIEvent evt)
        {
            if (!handledGesture && pressedListeners != null)
            {
                pressedListeners(this, EventArgs.Empty);
            }
            inTouch = false;
            handledGesture = false;
            BorderVisible = inTouch;
        }

        public override void TouchesCancelled(NSSet touches, UIEvent evt)
        {
            // A cancelled touch raises no event and leaves handledGesture as it is until the next
            // touch begins.
            inTouch = false;
            BorderVisible = inTouch;
        }

        /// <summary>
        /// A pressed button is drawn with its border.
        /// </summary>
        public override void Draw(RectangleF rect)
        {
            base.Draw(rect);
        }
    }
}
