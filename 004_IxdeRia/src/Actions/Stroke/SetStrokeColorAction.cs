using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Stroke {
    /// <summary>
    /// Sets the stroke paint on Stroked figures; figures that lack the interface are skipped.
    /// </summary>
    public class SetStrokeColorAction : UndoAwareSelectionValueAction<EWPaint> {

        protected override void SetValueImpl(Figure aFigure, EWPaint aValue) {
            var vFigure = aFigure as Stroked;
            if (vFigure != null) {
                vFigure.StrokePaint = aValue;
            }
        }

        protected override void RegisterUndo(Figure aFigure, EWPaint aValue) {
        }
    }
}
