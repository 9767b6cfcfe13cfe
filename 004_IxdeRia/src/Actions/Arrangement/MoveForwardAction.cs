using System.Collections.Generic;
using IxdeRia.Core;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Moves the selected figures one step forward in z-order.
    /// </summary>
    public class MoveForwardAction : UndoAwareSelectionAction {

        public MoveForwardAction() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
        }
    }
}
