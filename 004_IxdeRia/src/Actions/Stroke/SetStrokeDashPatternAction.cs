/*
 * Sets one dash pattern array on selected Stroked figures via the selection value action base.
 * RegisterUndo keeps the array each figure held before the change, and registers an undo that sets
 * it back and a redo that sets the new one.
 */
using Meltetix.Actions;
using IxdeRia.Core;

namespace IxdeRia.Actions.Stroke {
    public class SetStrokeDashPatternAction : UndoAwareSelectionValueAction<float[]> {

        protected override float[] GetValue(Figure aFigure) {
            return ((Stroked) aFigure).StrokeDashPattern;
        }

        protected override bool IsInstance(Figure aFigure) {
            return aFigure is Stroked;
        }

        protected override void SetValueImpl(Figure aFigure, float[] aValue) {
            var vFigure = aFigure as Stroked;
            if (vFigure != null) {
                vFigure.StrokeDashPattern = aValue;
            }
        }

        protected override void RegisterUndo(Figure aFigure, float[] aValue) {
            float[] vOld = GetValue(aFigure);
            DoWithUndo(Label, aFigure, _ => SetValueImpl(_, aValue), _ => SetValueImpl(_, vOld));
        }
    }
}
