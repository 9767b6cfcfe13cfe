namespace Meltetix.TouchDraw.Editor.Overlays
{
    using System;

    using Meltetix.Actions;
    using IxdeRia.Actions;
    using IxdeRia.Figures;
    using IxdeRia.Shapes;
    using Meltetix.Exceptions;
    using Meltetix.Menus;
    using Meltetix.MonoTouch.Overlays;
    using Meltetix.MonoTouch.Threading;
    using Meltetix.MonoTouch.Views;
    using Meltetix.TouchDraw.Managers;
    using global::MonoTouch.Foundation;
    using global::MonoTouch.UIKit;

    /// <summary>
    /// Overlay with a title and a label that steps a single float value through one adjuster.
    /// </summary>
    public class IncrementSingleFloatValueOverlay : AbstractOverlayView, Overlay
    {
        private IncrementAndEditFloatOverlay adjuster;
        private UILabel label;

        /// <summary>
        /// The action receives new values, the increment function gives the step size, and the type
        /// sets how the step is applied.
        /// </summary>
        public IncrementSingleFloatValueOverlay(
            System.Drawing.RectangleF aRect,
            string aTitle,
            string aAction1Title,
            ValueAction<float> aAction1,
            Func<float> aIncrement1,
            IncrementType aType1)
            : base(aRect, aTitle)
        {
        }

        public IncrementAndEditFloatOverlay Adjuster
        {
            get
            {
                return this.adjuster;
            }
        }

        /// <summary>
        /// The overlay is itself its own native view.
        /// </summary>
        public UIView NativeView
        {
            get
            {
                return this;
            }
        }

        public void Update(object context)
        {
        }

        public override void LayoutSubviews()
        {
        }

        protected void Initialize(ValueAction<float> aAction1, Func<float> aIncrement1, IncrementType aType1)
        {
        }

        /// <summary>
        /// Makes sure the text field gives up focus, so a pending edit is ended.
        /// </summary>
        public void EnsureResigned()
        {
        }
    }
}
