using System.Collections.Generic;
using IxdeRia.Core;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Brings the selected figures to the front.
    /// </summary>
    public class MoveToFrontAction : UndoAwareSelectionAction {
        public MoveToFrontAction() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
        }
    }
}
