using System.Collections.Generic;
using IxdeRia.Core;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Aligns right edges; ApplicableCount is -2.
    /// </summary>
    public class AlignRightAction : UndoAwareMoveOrResizeAction {
        protected override int ApplicableCount {
            get { return -2; }
        }

        public AlignRightAction() {
        }

        protected override void InvokeImpl(DrawingView aDrawingView, List<Figure> aSelectedFigures) {
        }
    }
}
