using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using Meltetix.Util;

namespace IxdeRia.Actions.Fill {
    /// <summary>
    /// Replaces the whole fill paint; figures that are not Filled are skipped.
    /// </summary>
    public class SetFillPaintAction : UndoAwareSelectionValueAction<EWPaint> {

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
