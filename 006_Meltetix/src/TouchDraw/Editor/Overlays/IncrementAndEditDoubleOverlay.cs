/*
 * The overlay edits one double value: plus and minus buttons and a number field, joined by an
 * IncrementAdapter. Changes reach HandleValueUpdated, which adds the value for the action to the
 * editor's main state and then calls Update. Update reads the action's value back from the drawing
 * view's state and refreshes the field, its selected mark and the adapter, so what is shown always
 * comes from the state rather than from the typed value.
 */
using System;
using Meltetix.Actions;
using Meltetix.MonoTouch.Adapters;
using Meltetix.MonoTouch.Views;
using Meltetix.TouchDraw.Browser;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Editor.Overlays
{
    /// <summary>
    /// Plus, minus and a text field editing one double value through a ValueAction, as the integer
    /// overlay does.
    /// </summary>
    public class IncrementAndEditDoubleOverlay : AbstractIncrementAndEditOverlay
    {
        private readonly Func<double> incrementProvider;
        private readonly ValueAction<double> action;
        private readonly Meltetix.Menus.IncrementType incrementType;
        private IncrementAdapter<double> adapter;
        private MTNumberField<double> doubleField;

        public IncrementAndEditDoubleOverlay(ValueAction<double> aAction, Func<double> aIncrementProvider, Meltetix.Menus.IncrementType aIncrementType)
        {
            this.action = aAction;
            this.incrementProvider = aIncrementProvider;
            this.incrementType = aIncrementType;
            // The action, provider and increment type are all assigned before Initialize runs,
            // since RegisterAdapter reads the provider and the increment type.
            Initialize();
        }

        public IncrementAdapter<double> Adapter {get {return adapter;}}

        protected override UITextField CreateValueField()
        {
            return new MTNumberField<double>();
        }

        protected override void RegisterAdapter(OverlayButton aPlus, OverlayButton aMinus, UITextField aValueField)
        {
            this.adapter = new IncrementAdapter<double>(aPlus, aMinus, aValueField);
            this.adapter.Initialize(this.incrementProvider, this.HandleValueUpdated, this.incrementType);
            // The adapter starts at the provider's current value.
            this.adapter.Value = this.incrementProvider();
            // The field is the one CreateValueField made, so the cast to MTNumberField<double>
            // holds.
            this.doubleField = (MTNumberField<double>) aValueField;
        }

        private void HandleValueUpdated(double aValue, bool aFinal)
        {
            // The root controller is cast to DrawingsViewController, and the cast throws if it is
            // any other type.
            var vContext = (DrawingsViewController) MonoTouch.AppContext.Instance.RootController;

            // Every update is added, final or not, since aFinal is not consulted.
            vContext.EditorController.State.Main.AddValue(action, aValue);
            Update(vContext.TouchDrawView);
        }

        public override void Update(TDDrawingView aDrawingView)
        {
            // Until RegisterAdapter has run, the field is null and Update does nothing.
            if (this.doubleField != null)
            {
                var vValue = action.GetValue(aDrawingView.Controller.State);
                // The field is written only when the value differs.
                if (this.doubleField.Value != vValue.Value)
                    this.doubleField.Value = vValue.Value;
                // The field shows as selected when the state holds a value other than the default.
                this.doubleField.Selected = !vValue.IsDefaultValue;
                this.adapter.Value = vValue.Value;
            }
        }
    }
}
