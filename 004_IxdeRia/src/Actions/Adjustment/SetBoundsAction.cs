using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    /// <summary>
    /// Sets absolute bounds on each figure, unlike the deltas of IncrementBoundsAction.
    /// </summary>
    public class SetBoundsAction : UndoAwareSelectionValueAction<EWRectangle> {

        protected override void SetValueImpl(Figure aFigure, EWRectangle aValue) {
        }

        protected override void RegisterUndo(Figure aFigure, EWRectangle aValue) {
        }
    }
}
