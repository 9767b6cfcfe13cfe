/*
 * Puts one IncrementAndEditIntegerOverlay inside an overlay view for a single integer action. The
 * adjuster is created in Initialize from the action, increment provider and increment type. Update
 * focuses its field and refreshes it from the drawing view of the root controller. EnsureResigned
 * reaches the adjuster only while this view is hidden.
 */
using System;
using System.Drawing;
using Meltetix.Actions;
using Meltetix.Collections;
using Meltetix.MonoTouch;
using Meltetix.MonoTouch.Overlays;
using Meltetix.TouchDraw.Browser;
using Meltetix.TouchDraw.Browser.Popovers;
using Meltetix.TouchDraw.Editor.Views;
using Meltetix.Menus;
using MonoTouch.CoreAnimation;
using MonoTouch.CoreGraphics;
using MonoTouch.Foundation;
using MonoTouch.ObjCRuntime;
using MonoTouch.UIKit;
using System.Runtime.ExceptionServices;

namespace Meltetix.TouchDraw.Editor.Overlays
{
    public class IncrementSingleIntegerValueOverlay : AbstractOverlayView, Overlay
    {
        private IncrementAndEditIntegerOverlay adjuster;
        private UILabel label;

        public IncrementSingleIntegerValueOverlay(RectangleF aRect, string aTitle, string aAction1Title, ValueAction<int> aAction1, System.Func<int> aIncrement1, Meltetix.Menus.IncrementType aType1)
        {
            Initialize(aAction1, aIncrement1, aType1);
        }



        public IncrementAndEditIntegerOverlay Adjuster {get {return adjuster;}}

        public UIView NativeView {get {return this;}}



        /// <summary>
        /// Casts the app's root controller to DrawingsViewController, gives the adjuster's field
        /// first responder status, then has the adjuster re-read the action's value from that
        /// controller's drawing view.
        /// </summary>
        public void Update(object context)
        {
            var vContext = (DrawingsViewController) MonoTouch.AppContext.Instance.RootController;

            adjuster.Adapter.Field.BecomeFirstResponder();
            adjuster.Update(vContext.TouchDrawView);
        }


        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
        }

        protected void Initialize(ValueAction<int> aAction1, System.Func<int> aIncrement1, Meltetix.Menus.IncrementType aType1)
        {
            this.adjuster = new IncrementAndEditIntegerOverlay(aAction1, aIncrement1, aType1);
            this.AddIfNotPresent(this.adjuster);
        }

        /// <summary>
        /// A visible overlay keeps its adjuster as it is. The adjuster is asked to resign only once
        /// this view is hidden.
        /// </summary>
        public void EnsureResigned()
        {
            if (this.IsHidden)
                this.adjuster.EnsureResigned();
        }
    }
}
