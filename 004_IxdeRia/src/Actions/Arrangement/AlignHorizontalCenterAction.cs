using System.Collections.Generic;
using IxdeRia.Core;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Aligns horizontal centers; ApplicableCount is -2.
    /// </summary>
    public class AlignHorizontalCenterAction : UndoAwareMoveOrResizeAction {
        protected override int ApplicableCount {
            get { return -2; }
        }

        public AlignHorizontalCenterAction() {
        }

        protected override void InvokeImpl(DrawingView aDrawingView, List<Figure> aSelectedFigures) {
        }
    }
}
