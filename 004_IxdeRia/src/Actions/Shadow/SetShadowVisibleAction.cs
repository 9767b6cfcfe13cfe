/*
 * Shows or hides the shadow of selected Shadowed figures via the selection value action base.
 * RegisterUndo reads each figure's flag before the change, and registers an undo that restores it
 * and a redo that sets the new one.
 */
using Meltetix.Actions;
using IxdeRia.Core;

namespace IxdeRia.Actions.Shadow {
    public class SetShadowVisibleAction : UndoAwareSelectionValueAction<bool> {

        protected override bool GetValue(Figure aFigure) {
            return ((Shadowed) aFigure).ShadowVisible;
        }

        protected override bool IsInstance(Figure aFigure) {
            return aFigure is Shadowed;
        }

        protected override void SetValueImpl(Figure aFigure, bool aValue) {
            var vFigure = aFigure as Shadowed;
            if (vFigure != null) {
                vFigure.ShadowVisible = aValue;
            }
        }

        protected override void RegisterUndo(Figure aFigure, bool aValue) {
            bool vOld = GetValue(aFigure);
            DoWithUndo(Label, aFigure, _ => SetValueImpl(_, aValue), _ => SetValueImpl(_, vOld));
        }
    }
}
