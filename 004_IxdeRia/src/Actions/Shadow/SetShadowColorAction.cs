using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Shadow {
    /// <summary>
    /// Sets the shadow paint on Shadowed figures; figures that lack the interface are skipped.
    /// </summary>
    public class SetShadowColorAction : UndoAwareSelectionValueAction<EWPaint> {

        protected override void SetValueImpl(Figure aFigure, EWPaint aValue) {
            var vFigure = aFigure as Shadowed;
            if (vFigure != null) {
                vFigure.ShadowPaint = aValue;
            }
        }

        protected override void RegisterUndo(Figure aFigure, EWPaint aValue) {
        }
    }
}
