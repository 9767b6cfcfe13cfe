/*
 * Reads and sets the length of StandardLineFigure instances in a selection; figures of other types
 * do not count for this action. Undo goes through DoWithUndo with the length read beforehand, so
 * undoing puts that length back.
 */
using IxdeRia.Core;
using IxdeRia.Figures;

namespace IxdeRia.Actions.Lines {
    public class SetLineLengthAction : UndoAwareSelectionValueAction<float> {
        protected override float GetValue(Figure aFigure) {
            return ((StandardLineFigure) aFigure).Length;
        }

        protected override bool IsInstance(Figure aFigure) {
            return aFigure is StandardLineFigure;
        }

        protected override void SetValueImpl(Figure aFigure, float aValue) {
            // A figure of any other type is left as it is.
            StandardLineFigure vLine = aFigure as StandardLineFigure;
            if (null != vLine) {
                // The Length setter keeps the current angle.
                vLine.Length = aValue;
            }
        }

        protected override void RegisterUndo(Figure aFigure, float aValue) {
            // Read before DoWithUndo is called, so it holds the length from before this change.
            float vOld = GetValue(aFigure);
            DoWithUndo(Label, aFigure, _ => SetValueImpl(_, aValue), _ => SetValueImpl(_, vOld));
        }
    }
}
