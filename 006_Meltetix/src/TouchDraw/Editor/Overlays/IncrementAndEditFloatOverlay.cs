/*
 * Plus, minus and text-field overlay for one float setting, backed by a value action.
 * RegisterAdapter wires a FloatAdapter to the buttons and the float field. Each change is handed
 * to the main editor state of the root drawings controller. Update then reads the value back from
 * the drawing view's state to refresh the field, the adapter and the field's selected look.
 */
namespace Meltetix.TouchDraw.Editor.Overlays
{
    using System;

    using Meltetix.Actions;
    using IxdeRia.Actions;
    using Meltetix.Menus;
    using Meltetix.MonoTouch.Adapters;
    using Meltetix.MonoTouch.Overlays;
    using Meltetix.MonoTouch.Views;
    using Meltetix.TouchDraw.Browser;
    using global::MonoTouch.UIKit;

    public class IncrementAndEditFloatOverlay : AbstractIncrementAndEditOverlay
    {
        private readonly System.Func<float> incrementProvider;
        private ValueAction<float> action;
        private FloatAdapter adapter;
        private MTFloatField floatField;
        private IncrementType incrementType;

        public IncrementAndEditFloatOverlay(ValueAction<float> aAction, System.Func<float> aIncrementProvider, IncrementType aIncrementType)
            : base()
        {
            this.incrementProvider = aIncrementProvider;
            this.incrementType = aIncrementType;
            this.action = aAction;
            Initialize();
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
            get
            {
                return this.action;
            }
            set
            {
                this.action = value;
            }
        }

        public IncrementType IncrementType
        {
            set
            {
                this.incrementType = value;
            }
        }

        protected override UITextField CreateValueField()
        {
            return new MTFloatField();
        }

        protected override void RegisterAdapter(OverlayButton aPlus, OverlayButton aMinus, UITextField aValueField)
        {
            this.adapter = new FloatAdapter(aPlus, aMinus, aValueField);
            this.adapter.Initialize(this.incrementProvider, this.HandleValueUpdated, this.incrementType);
            // The field starts at the increment value rather than the setting, until Update reads
            // the real value.
            this.adapter.Value = this.incrementProvider();
            this.floatField = (MTFloatField) aValueField;
        }

        /// <summary>
        /// The final flag tells in-progress changes apart from committed ones; the value goes to
        /// the editor's state, which sets it, and is read back from there.
        /// </summary>
        private void HandleValueUpdated(float aValue, bool aFinal)
        {
            // The root controller is cast to DrawingsViewController, so this handler only works
            // while that controller is the root.
            DrawingsViewController vContext = (DrawingsViewController) MonoTouch.AppContext.Instance.RootController;

            vContext.EditorController.State.Main.AddValue(action, aValue);
            Update(vContext.TouchDrawView);
        }

        public override void Update(TDDrawingView aDrawingView)
        {
            if (this.floatField != null)
            {
                var vValue = action.GetValue(aDrawingView.Controller.State);
                // The field is written only when the value differs, so a field already showing
                // that value is left alone.
                if (this.floatField.Value != vValue.Value)
                    this.floatField.Value = vValue.Value;
                // Selected marks a value that was set explicitly rather than left at its default.
                this.floatField.Selected = !vValue.IsDefaultValue;
                this.adapter.Value = vValue.Value;
            }
        }
    }
}
