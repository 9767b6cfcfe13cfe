using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Fill {
    public class SetFillPaintGradientColorAction : UndoAwareSelectionValueAction<EWPaint> {
        protected override void SetValueImpl(Figure aFigure, EWPaint aValue) {
            Filled vFilled = aFigure as Filled;
            if (null != vFilled) {
                // Only the gradient end color is changed, in place on the current paint.
                vFilled.FillPaint.ColorGradientEndColor = aValue.ColorGradientEndColor;
            }
        }

        protected override void RegisterUndo(Figure aFigure, EWPaint aValue) {
            // Undo assigns the whole paint value that was passed in.
            aFigure.RegisterUndo(aValue, aVal => {
                Filled vFilled = aFigure as Filled;
                if (null != vFilled) {
                    vFilled.FillPaint = aVal;
                }
            });
        }
    }
}
