using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Fill {
    public class SetFillPaintColorAction : UndoAwareSelectionValueAction<EWPaint> {
        protected override void SetValueImpl(Figure aFigure, EWPaint aValue) {
            Filled vFilled = aFigure as Filled;
            if (null != vFilled) {
                // Only the color on the existing paint object is changed, in place.
                vFilled.FillPaint.Color = aValue.Color;
            }
        }

        protected override void RegisterUndo(Figure aFigure, EWPaint aValue) {
            // Undo puts back the whole paint value that was passed in.
            aFigure.RegisterUndo(aValue, aVal => {
                Filled vFilled = aFigure as Filled;
                if (null != vFilled) {
                    vFilled.FillPaint = aVal;
                }
            });
        }
    }
}
