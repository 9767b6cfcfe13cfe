using System.Collections.Generic;
using IxdeRia.Core;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Aligns left edges; ApplicableCount is -2.
    /// </summary>
    public class AlignLeftAction : UndoAwareMoveOrResizeAction {
        protected override int ApplicableCount {
            get { return -2; }
        }

        public AlignLeftAction() {
        }

        protected override void InvokeImpl(DrawingView aDrawingView, List<Figure> aSelectedFigures) {
        }
    }
}
