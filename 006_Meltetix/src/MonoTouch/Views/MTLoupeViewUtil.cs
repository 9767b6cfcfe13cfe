namespace Meltetix.MonoTouch.Views
{
    using System.Drawing;

    using IxdeRia;
    using IxdeRia.Graphics;
    using Meltetix.MonoTouch.Drawing;
    using global::MonoTouch.CoreGraphics;
    using global::MonoTouch.Foundation;
    using global::MonoTouch.ObjCRuntime;
    using global::MonoTouch.UIKit;

    /// <summary>
    /// Full-area touch layer that shows a magnifier and reports the colour under the finger.
    /// </summary>
    public class MTLoupeViewUtil : UIView
    {
        /// <summary>
        /// A single shared instance, so only one loupe session is active at a time.
        /// </summary>
        private static MTLoupeViewUtil INSTANCE;

        private readonly UIView viewToMagnify;
        private LoupeDone doneListener;
        private SelectedColorWithLoupe listener;
        private MTLoupeView magnifierView;
        private NSTimer touchTimer;

        public MTLoupeViewUtil(RectangleF aRect, UIView aView, SelectedColorWithLoupe aListener, LoupeDone aDoneListener)
            : base(aRect)
        {
        }

        /// <summary>
        /// Entry point: the colour listener receives picked colours and the done listener runs when
        /// the session ends.
        /// </summary>
        public static void Start(UIView aView, SelectedColorWithLoupe aListener, LoupeDone aDoneListener)
        {
        }

        public override void TouchesBegan(NSSet touches, UIEvent evt)
        {
        }

        public override void TouchesMoved(NSSet touches, UIEvent evt)
        {
        }

        public override void TouchesEnded(NSSet touches, UIEvent evt)
        {
        }
        
        public void Finished()
        {
        }
    }
}
