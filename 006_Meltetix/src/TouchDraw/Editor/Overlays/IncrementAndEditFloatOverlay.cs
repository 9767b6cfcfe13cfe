namespace Meltetix.TouchDraw.Editor.Overlays
{
    using System;

    using Meltetix.Actions;
    using IxdeRia.Actions;
    using Meltetix.Menus;
    using Meltetix.MonoTouch.Adapters;
    using Meltetix.MonoTouch.Overlays;
    using Meltetix.MonoTouch.Utility;
    using Meltetix.MonoTouch.Views;
    using Meltetix.TouchDraw.Managers;
    using global::MonoTouch.UIKit;

    /// <summary>
    /// Plus and minus buttons together with an editable field that drive a single float action.
    /// </summary>
    public class IncrementAndEditFloatOverlay : AbstractIncrementAndEditOverlay
    {
        /// <summary>
        /// The step is read through a function each time, so it can change while the overlay is
        /// open.
        /// </summary>
        private readonly System.Func<float> incrementProvider;
        private ValueAction<float> action;
        private FloatAdapter adapter;
        private MTFloatField floatField;
        private IncrementType incrementType;

        public IncrementAndEditFloatOverlay(ValueAction<float> aAction, System.Func<float> aIncrementProvider, IncrementType aIncrementType)
            : base()
        {
        }

        public FloatAdapter Adapter
        {
            get
            {
                return this.adapter;
            }
        }

        public ValueAction<float> Action
        {
            set
            {
            }
        }

        public IncrementType IncrementType
        {
            set
            {
            }
        }

        /// <summary>
        /// Connects the buttons and the text field to the float adapter.
        /// </summary>
        protected override void RegisterAdapter(OverlayButton aPlus, OverlayButton aMinus, UITextField aValueField)
        {
        }

        /// <summary>
        /// The final flag tells in-progress changes apart from committed ones.
        /// </summary>
        private void HandleValueUpdated(float aValue, bool aFinal)
        {
        }

        /// <summary>
        /// Refreshes the shown value from the drawing view's current state.
        /// </summary>
        public override void Update(TDDrawingView aDrawingView)
        {
        }
    }
}
