/*
 * Sets one opacity on selected Opaque figures via the selection value action base. RegisterUndo
 * reads each figure's opacity before the change, and registers an undo that restores it and a redo
 * that sets the new value.
 */
using Meltetix.Actions;
using IxdeRia.Core;

namespace IxdeRia.Actions.Misc {
    public class SetOpacityAction : UndoAwareSelectionValueAction<float> {

        protected override float GetValue(Figure aFigure) {
            return ((Opaque) aFigure).Opacity;
        }

        protected override bool IsInstance(Figure aFigure) {
            return aFigure is Opaque;
        }

        protected override void SetValueImpl(Figure aFigure, float aValue) {
            var vFigure = aFigure as Opaque;
            if (vFigure != null) {
                vFigure.Opacity = aValue;
            }
        }

        protected override void RegisterUndo(Figure aFigure, float aValue) {
            float vOld = GetValue(aFigure);
            DoWithUndo(Label, aFigure, _ => SetValueImpl(_, aValue), _ => SetValueImpl(_, vOld));
        }
    }
}
