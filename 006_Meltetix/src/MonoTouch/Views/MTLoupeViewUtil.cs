/*
 * Runs a loupe session. A transparent view covering the window catches the touches that follow,
 * shows a loupe above the finger that reads colours from the target view, and removes itself when
 * the finger lifts. Only one session is held at a time, in a static field. Starting a new session
 * first finishes the old one, which calls its done listener, and each done listener runs at most
 * once.
 */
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

    public class MTLoupeViewUtil : UIView
    {
        private static MTLoupeViewUtil INSTANCE;

        private readonly UIView viewToMagnify;
        private LoupeDone doneListener;
        private SelectedColorWithLoupe listener;
        private MTLoupeView magnifierView;
        private NSTimer touchTimer;

        public MTLoupeViewUtil(RectangleF aRect, UIView aView, SelectedColorWithLoupe aListener, LoupeDone aDoneListener)
            : base(aRect)
        {
            viewToMagnify = aView;
            listener = aListener;
            doneListener = aDoneListener;
            BackgroundColor = UIColor.Clear;
        }

        /// <summary>
        /// Entry point: the colour listener receives picked colours and the done listener runs when
        /// the session ends. A layer over the whole window takes the touches that follow.
        /// </summary>
        public static void Start(UIView aView, SelectedColorWithLoupe aListener, LoupeDone aDoneListener)
        {
            if (INSTANCE != null)
            {
                INSTANCE.Finished();
            }
            // Uses the view's own window, or the key window when the view is not in one.
            UIWindow vWindow = aView.Window ?? UIApplication.SharedApplication.KeyWindow;
            INSTANCE = new MTLoupeViewUtil(vWindow.Bounds, aView, aListener, aDoneListener);
            vWindow.AddSubview(INSTANCE);
        }

        public override void TouchesBegan(NSSet touches, UIEvent evt)
        {
            // A new loupe is made on touch down and given the colour listener.
            magnifierView = new MTLoupeView { ViewToMagnify = viewToMagnify };
            magnifierView.magnifierSelectedColorListeners += listener;
            AddSubview(magnifierView);
            // Places the loupe for the first point straight away.
            TouchesMoved(touches, evt);
        }

        public override void TouchesMoved(NSSet touches, UIEvent evt)
        {
            UITouch vTouch = (UITouch) touches.AnyObject;
            // TouchPoint uses the overlay's coordinates to place the loupe; ViewPoint uses the
            // target view's coordinates to pick the colour.
            magnifierView.TouchPoint = vTouch.LocationInView(this);
            magnifierView.ViewPoint = vTouch.LocationInView(viewToMagnify);
        }

        public override void TouchesEnded(NSSet touches, UIEvent evt)
        {
            Finished();
        }
        
        /// <summary>
        /// Takes the loupe away and tells the done listener.
        /// </summary>
        public void Finished()
        {
            RemoveFromSuperview();
            // Clears the static field only if it still refers to this session, so finishing an
            // older session leaves a newer one in place.
            if (INSTANCE == this)
            {
                INSTANCE = null;
            }
            if (doneListener != null)
            {
                doneListener();
                // Cleared after the call, so a second call to Finished does not run it again.
                doneListener = null;
            }
        }
    }
}
