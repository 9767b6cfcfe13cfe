/*
 * Writes the given paint as the fill of each selected Filled figure via the selection value action
 * base; its RegisterUndo adds nothing.
 */
using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Fill {
    public class SetFillPaintAngleAction : UndoAwareSelectionValueAction<EWPaint> {

        protected override void SetValueImpl(Figure aFigure, EWPaint aValue) {
            var vFigure = aFigure as Filled;
            if (vFigure != null) {
                vFigure.FillPaint = aValue;
            }
        }

        protected override void RegisterUndo(Figure aFigure, EWPaint aValue) {
        }
    }
}
