using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Graphics.Shapes;

namespace IxdeRia.Actions.Adjustment {
    /// <summary>
    /// Scales the selection using the shared ScaleBy settings in AdjustmentContext.
    /// </summary>
    public class ScaleByAction : UndoAwareSelectionAction {
        public ScaleByAction() {
        }

        protected override void InvokeImpl(DrawingView aDrawingView, List<Figure> aSelectedFigures) {
        }
    }
}
