/*
 * Sets one rotation on each selected Rotatable figure via the selection value action base.
 * RegisterUndo records the rotation from before the edit for undo and the new value for redo.
 */
using IxdeRia.Core;

namespace IxdeRia.Actions.Adjustment {
    public class SetRotationAction : UndoAwareSelectionValueAction<float> {

        protected override float GetValue(Figure aFigure) {
            return ((Rotatable) aFigure).Rotation;
        }

        protected override bool IsInstance(Figure aFigure) {
            return aFigure is Rotatable;
        }

        protected override void SetValueImpl(Figure aFigure, float aValue) {
            var vFigure = aFigure as Rotatable;
            if (vFigure != null) {
                vFigure.Rotation = aValue;
            }
        }

        protected override void RegisterUndo(Figure aFigure, float aValue) {
            float vOld = ((Rotatable) aFigure).Rotation;
            // Only registers; the base then applies the value through SetValueImpl.
            DoWithUndo(Label, (Rotatable) aFigure, _ => _.Rotation = aValue, _ => _.Rotation = vOld);
        }
    }

}
