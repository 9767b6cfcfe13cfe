namespace Meltetix.MonoTouch.Views
{
    using Meltetix.MonoTouch.Threading;
    using Meltetix.MonoTouch.Utility;
    using global::MonoTouch.Foundation;
    using global::MonoTouch.UIKit;

    /// <summary>
    /// Hosts the colour picker UI and resizes it when the keyboard appears or goes away.
    /// </summary>
    public class MTColorPickerController : MTBasicViewController
    {
        /// <summary>
        /// Keyboard notification observers; they are kept so they can be removed when the view
        /// disappears.
        /// </summary>
        private NSObject obs1;
        private NSObject obs2;

        /// <summary>
        /// Timer that delays the resize until the keyboard animation has run.
        /// </summary>
        private MTTimer resizeTimer;
        private UIScrollView scrollView;

        public MTColorPickerController()
            : base()
        {
        }

        public event PickerWillAppear PickerWillAppearListeners
        {
            add
            {
            }
            remove
            {
            }
        }

        public event PickerWillAppear PickerWillDisappearListeners
        {
            add
            {
            }
            remove
            {
            }
        }

        public override void ViewWillAppear(bool animated)
        {
        }

        public override void ViewWillDisappear(bool animated)
        {
        }

        public override void ViewDidAppear(bool animated)
        {
        }

        private void KeyboardDidShow(object aSource, UIKeyboardEventArgs aEvent)
        {
        }

        private void KeyboardDidHide(object aSource, UIKeyboardEventArgs aEvent)
        {
        }

        public void ResizeCallback()
        {
        }
    }
}
