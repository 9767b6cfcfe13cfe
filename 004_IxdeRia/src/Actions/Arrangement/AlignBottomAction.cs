using System.Collections.Generic;
using IxdeRia.Core;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Aligns the bottom edges of the selection; ApplicableCount is -2.
    /// </summary>
    public class AlignBottomAction : UndoAwareMoveOrResizeAction {
        protected override int ApplicableCount {
            get { return -2; }
        }

        public AlignBottomAction() {
        }

        protected override void InvokeImpl(DrawingView aDrawingView, List<Figure> aSelectedFigures) {
        }
    }
}
