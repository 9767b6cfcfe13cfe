using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;

namespace IxdeRia.Actions.Fill {
    /// <summary>
    /// Resets the fill of the selection, handling each figure through HandleFigure.
    /// </summary>
    public class ResetFillAction : UndoAwareSelectionAction {

        public ResetFillAction() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
        }

        private void HandleFigure(Figure vFigure) {
        }

        
    }
}
