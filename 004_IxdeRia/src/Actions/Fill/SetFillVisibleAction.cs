/*
 * Shows or hides the fill of selected Filled figures via the selection value action base.
 * RegisterUndo reads each figure's flag while it still holds the old one, and registers an undo
 * that restores it and a redo that sets the new value.
 */
using Meltetix.Actions;
using IxdeRia.Core;

namespace IxdeRia.Actions.Fill {
    public class SetFillVisibleAction : UndoAwareSelectionValueAction<bool> {

        protected override bool GetValue(Figure aFigure) {
            return ((Filled) aFigure).FillVisible;
        }

        protected override bool IsInstance(Figure aFigure) {
            return aFigure is Filled;
        }

        protected override void SetValueImpl(Figure aFigure, bool aValue) {
            var vFigure = aFigure as Filled;
            if (vFigure != null) {
                vFigure.FillVisible = aValue;
            }
        }

        protected override void RegisterUndo(Figure aFigure, bool aValue) {
            bool vOld = GetValue(aFigure);
            DoWithUndo(Label, aFigure, _ => SetValueImpl(_, aValue), _ => SetValueImpl(_, vOld));
        }
    }
}
