/*
 * View controller that hosts the colour picker inside a scroll view and tells listeners when the
 * picker will appear or disappear. While it is shown it observes the keyboard. Each show or hide
 * notification restarts a shared timer, and when the timer finishes on the main thread the scroll
 * view's content grows by a fixed keyboard height or shrinks back to the picker's size. Observers
 * are added in ViewDidAppear and removed in ViewWillDisappear, so they exist only between those
 * calls. The fill and stroke panels forward their own appearance calls to it by hand.
 */
namespace Meltetix.MonoTouch.Views
{
    using System.Drawing;

    using Meltetix.MonoTouch.Threading;
    using global::MonoTouch.Foundation;
    using global::MonoTouch.UIKit;

    public class MTColorPickerController : MTBasicViewController
    {
        private NSObject keyboardShowObserver;
        private NSObject keyboardHideObserver;

        private MTTimer resizeTimer;
        private UIScrollView scrollView;

        public MTColorPickerController()
            : base()
        {
        }

        private PickerWillAppear pickerWillAppearListeners;
        private PickerWillAppear pickerWillDisappearListeners;
        private MTColorPicker picker;

        /// <summary>
        /// The picker view, made with the controller's view.
        /// </summary>
        public MTColorPicker Picker
        {
            get
            {
                // Reading View makes UIKit load the view if needed, which runs LoadView and
                // creates the picker, so this returns the picker even on first access.
                return View != null ? picker : null;
            }
        }

        public event PickerWillAppear PickerWillAppearListeners
        {
            add
            {
                pickerWillAppearListeners += value;
            }
            remove
            {
                pickerWillAppearListeners -= value;
            }
        }

        public event PickerWillAppear PickerWillDisappearListeners
        {
            add
            {
                pickerWillDisappearListeners += value;
            }
            remove
            {
                pickerWillDisappearListeners -= value;
            }
        }

        /// <summary>
        /// The picker sits in a scroll view, so it can be scrolled clear of the keyboard.
        /// </summary>
        public override void LoadView()
        {
            // The picker and the scroll view share a 320 by 390 frame. The content size starts
            // equal to the picker's size, so nothing scrolls until the keyboard adds height.
            picker = new MTColorPicker(new RectangleF(0, 0, 320, 390));
            scrollView = new UIScrollView(new RectangleF(0, 0, 320, 390)) { ContentSize = picker.Frame.Size };
            scrollView.AddSubview(picker);
            View = scrollView;
        }

        public override void ViewWillAppear(bool animated)
        {
            if (pickerWillAppearListeners != null)
            {
                // Listeners get the picker itself, which is the same instance for as long as the
                // view stays loaded.
                pickerWillAppearListeners(Picker);
            }
        }

        public override void ViewWillDisappear(bool animated)
        {
            // Both observers are set and cleared together, so checking one of them is enough.
            if (keyboardShowObserver != null)
            {
                NSNotificationCenter.DefaultCenter.RemoveObserver(keyboardShowObserver);
                NSNotificationCenter.DefaultCenter.RemoveObserver(keyboardHideObserver);
                keyboardShowObserver = keyboardHideObserver = null;
            }
            if (pickerWillDisappearListeners != null)
            {
                pickerWillDisappearListeners(Picker);
            }
        }

        public override void ViewDidAppear(bool animated)
        {
            // Prevents a second registration when ViewDidAppear runs again without a disappear in
            // between.
            if (keyboardShowObserver == null)
            {
                keyboardShowObserver = UIKeyboard.Notifications.ObserveDidShow(KeyboardDidShow);
                keyboardHideObserver = UIKeyboard.Notifications.ObserveDidHide(KeyboardDidHide);
            }
        }

        private void KeyboardDidShow(object aSource, UIKeyboardEventArgs aEvent)
        {
            keyboardShown = true;
            StartResize();
        }

        private void KeyboardDidHide(object aSource, UIKeyboardEventArgs aEvent)
        {
            keyboardShown = false;
            StartResize();
        }

        private bool keyboardShown;

        private void StartResize()
        {
            if (resizeTimer == null)
            {
                // The timer is made once and then reused. Its finish callback is sent to the main
                // thread because it changes UIKit views.
                resizeTimer = new MTTimer { Finish = () => MainThread.Execute(ResizeCallback) };
            }
            // Every notification calls Start(300) on the same timer; the resize then uses whatever
            // keyboardShown holds when the timer finishes.
            resizeTimer.Start(300);
        }

        /// <summary>
        /// With the keyboard shown, the content grows by the keyboard's height so the hex field can
        /// be scrolled above it.
        /// </summary>
        public void ResizeCallback()
        {
            SizeF vSize = picker.Frame.Size;
            // For example, a 320 by 390 picker gives content of 320 by 654 while the keyboard is
            // shown, and 320 by 390 again once it hides.
            scrollView.ContentSize = keyboardShown ? new SizeF(vSize.Width, vSize.Height + KEYBOARD_HEIGHT) : vSize;
        }

        /// <summary>
        /// A fixed value rather than one read from the notification, so the added room is the same
        /// whatever the keyboard's real size.
        /// </summary>
        private const float KEYBOARD_HEIGHT = 264;
    }
}
