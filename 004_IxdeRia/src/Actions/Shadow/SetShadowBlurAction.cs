/*
 * Sets one shadow blur on selected Shadowed figures via the selection value action base.
 * RegisterUndo reads each figure's blur before the change, and registers an undo that restores it
 * and a redo that sets the new value.
 */
using Meltetix.Actions;
using IxdeRia.Core;

namespace IxdeRia.Actions.Shadow {
    public class SetShadowBlurAction : UndoAwareSelectionValueAction<float> {

        protected override float GetValue(Figure aFigure) {
            return ((Shadowed) aFigure).ShadowBlur;
        }

        protected override bool IsInstance(Figure aFigure) {
            return aFigure is Shadowed;
        }

        protected override void SetValueImpl(Figure aFigure, float aValue) {
            var vFigure = aFigure as Shadowed;
            if (vFigure != null) {
                vFigure.ShadowBlur = aValue;
            }
        }

        protected override void RegisterUndo(Figure aFigure, float aValue) {
            float vOld = GetValue(aFigure);
            DoWithUndo(Label, aFigure, _ => SetValueImpl(_, aValue), _ => SetValueImpl(_, vOld));
        }
    }
}
