/*
 * Binds an integer ValueAction to a stepper with plus and minus buttons and an integer text field
 * in an editor overlay. The adapter built in RegisterAdapter reports each change to
 * HandleValueUpdated, which stores the value in the editor's main state. Update then reads the
 * state back into the field and the adapter. Both HandleValueUpdated and Update take the drawing
 * view from the app's root controller, which must be a DrawingsViewController.
 */
using System;
using Meltetix.MonoTouch;
using Meltetix.MonoTouch.Adapters;
using Meltetix.MonoTouch.Menus;
using Meltetix.MonoTouch.Views;
using Meltetix.TouchDraw.Browser;
using Meltetix.TouchDraw.Editor.Actions;
using Meltetix.TouchDraw.Editor.Views;
using GalviZo;
using MonoTouch.UIKit;
using Meltetix.Actions;

namespace Meltetix.TouchDraw.Editor.Overlays
{
    public class IncrementAndEditIntegerOverlay : AbstractIncrementAndEditOverlay
    {
        private readonly System.Func<int> incrementProvider;
        private ValueAction<int> action;
        private IntegerAdapter adapter;
        private Meltetix.Menus.IncrementType incrementType;
        private MTIntegerField intField;

        public IncrementAndEditIntegerOverlay(ValueAction<int> aAction, Func<int> aIncrementProvider, Meltetix.Menus.IncrementType aIncrementType)
        {
            // RegisterAdapter reads incrementProvider and incrementType when it builds the
            // adapter, so both are stored ahead of Initialize.
            this.incrementProvider = aIncrementProvider;
            this.incrementType = aIncrementType;

            this.Action = aAction;
            Initialize();
        }



        public IntegerAdapter Adapter {get {return adapter;}}

        public Meltetix.Actions.ValueAction<int> Action {get {return action;} set {action = value;}}

        public Meltetix.Menus.IncrementType IncrementType {set {incrementType = value;}}



        protected override UITextField CreateValueField()
        {
            return new MTIntegerField();
        }

        protected override void RegisterAdapter(OverlayButton aPlus, OverlayButton aMinus, UITextField aValueField)
        {
            this.adapter = new IntegerAdapter(aPlus, aMinus, aValueField);

            Adapter.Initialize(this.incrementProvider, this.HandleValueUpdated, this.incrementType);
            // The provider passed to the adapter's Initialize also supplies the starting value.
            // Update later replaces it with the action's stored value.
            Adapter.Value = this.incrementProvider();

            // Update does nothing until this field is set.
            this.intField = (MTIntegerField) aValueField;
        }

        /// <summary>
        /// aFinal is not passed on, so every change, intermediate or final, is added to the
        /// editor's main state, and the overlay is then refreshed.
        /// </summary>
        private void HandleValueUpdated(int aValue, bool aFinal)
        {
            DrawingsViewController vContext = (DrawingsViewController) MonoTouch.AppContext.Instance.RootController;

            vContext.EditorController.State.Main.AddValue(action, aValue);
            Update(vContext.TouchDrawView);
        }

        /// <summary>
        /// Reads the action's value from the view controller's state. The field is written only
        /// when its value differs. The field is marked selected unless the value is the default,
        /// and the adapter always gets the value.
        /// </summary>
        public override void Update(TDDrawingView aDrawingView)
        {
            if (this.intField != null)
            {
                var vValue = action.GetValue(aDrawingView.Controller.State);

                if (this.intField.Value != vValue.Value)
                    this.intField.Value = vValue.Value;

                this.intField.Selected = !vValue.IsDefaultValue;

                this.adapter.Value = vValue.Value;
            }
        }



    }
}
