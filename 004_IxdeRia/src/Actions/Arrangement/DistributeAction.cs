using System.Collections.Generic;
using IxdeRia.Core;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Spaces the selection evenly by type; ApplicableCount is -3.
    /// </summary>
    public class DistributeAction : UndoAwareMoveOrResizeAction {
        private readonly DistributionType type;

        public DistributeAction(DistributionType aType) {
        }

        protected override int ApplicableCount {
            get { return -3; }
        }

        protected override void InvokeImpl(DrawingView aDrawingView, List<Figure> aSelectedFigures) {
        }
    }
}
