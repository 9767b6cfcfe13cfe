using System.Collections.Generic;
using IxdeRia.Core;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Sends the selected figures to the back.
    /// </summary>
    public class MoveToBackAction : UndoAwareSelectionAction {
        public MoveToBackAction() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
        }
    }
}
