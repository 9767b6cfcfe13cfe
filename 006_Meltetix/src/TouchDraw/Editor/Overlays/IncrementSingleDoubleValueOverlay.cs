/*
 * Wraps a single IncrementAndEditDoubleOverlay in an overlay view, built from a double action, an
 * increment provider and an increment type. Update moves focus to the adjuster's field and
 * refreshes it from the root controller's drawing view. EnsureResigned is passed on to the
 * adjuster only while this view is hidden.
 */
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;
using Meltetix.Actions;
using Meltetix.MonoTouch;
using Meltetix.MonoTouch.Overlays;
using Meltetix.TouchDraw.Browser;
using Meltetix.TouchDraw.Browser.Popovers;
using Meltetix.TouchDraw.Editor.Views;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Editor.Overlays
{
    public class IncrementSingleDoubleValueOverlay : AbstractOverlayView, Overlay
    {
        private IncrementAndEditDoubleOverlay adjuster;
        private UILabel label;

        public IncrementSingleDoubleValueOverlay(RectangleF aRect, string aTitle, string aAction1Title, ValueAction<double> aAction1, Func<double> aIncrement1, Meltetix.Menus.IncrementType aType1)
        {
            Initialize(aAction1, aIncrement1, aType1);
        }



        public IncrementAndEditDoubleOverlay Adjuster {get {return adjuster;}}

        public UIView NativeView {get {return this;}}



        /// <summary>
        /// The root controller must be a DrawingsViewController. Focus goes to the field before the
        /// adjuster reads the action value, on every call.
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

        protected void Initialize(ValueAction<double> aAction1, Func<double> aIncrement1, Meltetix.Menus.IncrementType aType1)
        {
            this.adjuster = new IncrementAndEditDoubleOverlay(aAction1, aIncrement1, aType1);
            this.AddIfNotPresent(this.adjuster);
        }

        /// <summary>
        /// While the overlay is visible the adjuster is left as it is. Only a hidden overlay asks
        /// it to resign.
        /// </summary>
        public void EnsureResigned()
        {
            if (this.IsHidden)
                this.adjuster.EnsureResigned();
        }
    }
}
