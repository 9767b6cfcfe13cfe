using IxdeRia.Core;
using IxdeRia.Figures;

namespace IxdeRia.Actions.Lines {
    public class SetLineAngleAction : UndoAwareSelectionValueAction<float> {
        protected override void SetValueImpl(Figure aFigure, float aValue) {
            StandardLineFigure vLine = aFigure as StandardLineFigure;
            if (null != vLine) {
                // Angle is computed from the requested angle and the current length, so the length
                // is kept.
                vLine.Angle = (float) vLine.DefaultCoincidentPoint(aValue, vLine.Length);
            }
        }

        protected override void RegisterUndo(Figure aFigure, float aValue) {
            // The undo closure repeats the same computation using the value that was passed in.
            aFigure.RegisterUndo(aValue, aVal => {
                StandardLineFigure vLine = aFigure as StandardLineFigure;
                if (null != vLine) {
                    vLine.Angle = (float) vLine.DefaultCoincidentPoint(aVal, vLine.Length);
                }
            });
        }
    }
}
