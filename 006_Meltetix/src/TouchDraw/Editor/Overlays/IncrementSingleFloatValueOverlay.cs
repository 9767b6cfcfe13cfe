/*
 * Overlay with a title label above one plus, minus and field adjuster for a single float action.
 * Update gives the adjuster's field keyboard focus and refreshes it from the root controller's
 * drawing view, ignoring the context it is passed. LayoutSubviews keeps the adjuster directly
 * under the 20-point title.
 */
namespace Meltetix.TouchDraw.Editor.Overlays
{
    using System;

    using Meltetix.Actions;
    using IxdeRia.Actions;
    using IxdeRia.Figures;
    using Meltetix.Menus;
    using Meltetix.MonoTouch.Overlays;
    using Meltetix.MonoTouch.Threading;
    using Meltetix.MonoTouch.Views;
    using Meltetix.TouchDraw.Browser;
    using global::MonoTouch.Foundation;
    using global::MonoTouch.UIKit;

    public class IncrementSingleFloatValueOverlay : AbstractOverlayView, Overlay
    {
        private IncrementAndEditFloatOverlay adjuster;
        private UILabel label;

        public IncrementSingleFloatValueOverlay(
            System.Drawing.RectangleF aRect,
            string aTitle,
            string aAction1Title,
            ValueAction<float> aAction1,
            Func<float> aIncrement1,
            IncrementType aType1)
            : base(aRect)
        {
            // The title spans the full width, 20 points high, at the top.
            this.label = new UILabel(new System.Drawing.RectangleF(0, 0, aRect.Width, 20)) { Text = aTitle };
            this.AddIfNotPresent(this.label);
            Initialize(aAction1, aIncrement1, aType1);
        }

        public IncrementAndEditFloatOverlay Adjuster
        {
            get
            {
                return this.adjuster;
            }
        }

        public UIView NativeView
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// The field takes focus and shows the value of the root controller's drawing view.
        /// </summary>
        public void Update(object context)
        {
            var vContext = (DrawingsViewController) MonoTouch.AppContext.Instance.RootController;

            // The field takes focus before it is refreshed.
            adjuster.Adapter.Field.BecomeFirstResponder();
            adjuster.Update(vContext.TouchDrawView);
        }

        /// <summary>
        /// The adjuster stands under the title.
        /// </summary>
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            // Only the y position is set; the adjuster keeps its own width and height.
            this.adjuster.Frame = new System.Drawing.RectangleF(0, this.label.Frame.Bottom, this.adjuster.Frame.Width, this.adjuster.Frame.Height);
        }

        protected void Initialize(ValueAction<float> aAction1, Func<float> aIncrement1, IncrementType aType1)
        {
            this.adjuster = new IncrementAndEditFloatOverlay(aAction1, aIncrement1, aType1);
            this.AddIfNotPresent(this.adjuster);
        }

        public void EnsureResigned()
        {
            this.adjuster.EnsureResigned();
        }
    }
}
