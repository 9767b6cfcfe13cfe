using System.Collections.Generic;
using IxdeRia.Core;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Aligns top edges; ApplicableCount is -2.
    /// </summary>
    public class AlignTopAction : UndoAwareMoveOrResizeAction {
        protected override int ApplicableCount {
            get { return -2; }
        }

        public AlignTopAction() {
        }

        protected override void InvokeImpl(DrawingView aDrawingView, List<Figure> aSelectedFigures) {
        }
    }
}
