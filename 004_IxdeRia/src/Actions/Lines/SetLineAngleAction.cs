/*
 * Reads and sets the angle of StandardLineFigure instances in a selection; figures of other types
 * do not count for this action. Undo goes through DoWithUndo with the angle read beforehand, so
 * undoing puts that angle back.
 */
using IxdeRia.Core;
using IxdeRia.Figures;

namespace IxdeRia.Actions.Lines {
    public class SetLineAngleAction : UndoAwareSelectionValueAction<float> {
        protected override float GetValue(Figure aFigure) {
            return ((StandardLineFigure) aFigure).Angle;
        }

        protected override bool IsInstance(Figure aFigure) {
            return aFigure is StandardLineFigure;
        }

        protected override void SetValueImpl(Figure aFigure, float aValue) {
            // A figure of any other type is left as it is.
            StandardLineFigure vLine = aFigure as StandardLineFigure;
            if (null != vLine) {
                // The Angle setter keeps the current length.
                vLine.Angle = aValue;
            }
        }

        protected override void RegisterUndo(Figure aFigure, float aValue) {
            // Read before DoWithUndo is called, so it holds the angle from before this change.
            float vOld = GetValue(aFigure);
            DoWithUndo(Label, aFigure, _ => SetValueImpl(_, aValue), _ => SetValueImpl(_, vOld));
        }
    }
}
