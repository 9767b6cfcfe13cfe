using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    /// <summary>
    /// Moves the selection; the amounts are kept in AdjustmentContext.
    /// </summary>
    public class MoveByAction : UndoAwareSelectionAction {
        public MoveByAction() {
        }

        protected override void InvokeImpl(DrawingView aDrawingView, List<Figure> aSelectedFigures) {
        }
    }
}
