using System.Collections.Generic;
using IxdeRia.Core;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Moves the selected figures one step back in z-order.
    /// </summary>
    public class MoveBackwardAction : UndoAwareSelectionAction {

        public MoveBackwardAction() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
        }
    }
}
