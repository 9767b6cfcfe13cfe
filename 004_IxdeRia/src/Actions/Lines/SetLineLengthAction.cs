using IxdeRia.Core;
using IxdeRia.Figures;

namespace IxdeRia.Actions.Lines {
    public class SetLineLengthAction : UndoAwareSelectionValueAction<float> {
        protected override void SetValueImpl(Figure aFigure, float aValue) {
            StandardLineFigure vLine = aFigure as StandardLineFigure;
            if (null != vLine) {
                // Length is computed from the current angle and the requested length, so the angle
                // is kept.
                vLine.Length = (float) vLine.DefaultCoincidentPoint(vLine.Angle, aValue);
            }
        }

        protected override void RegisterUndo(Figure aFigure, float aValue) {
            // The undo closure reapplies the passed value through the same computation.
            aFigure.RegisterUndo(aValue, aVal => {
                StandardLineFigure vLine = aFigure as StandardLineFigure;
                if (null != vLine) {
                    vLine.Length = (float) vLine.DefaultCoincidentPoint(vLine.Angle, aVal);
                }
            });
        }
    }
}
