using System.Collections.Generic;
using IxdeRia.Core;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Locks the selected figures.
    /// </summary>
    public class LockAction : UndoAwareSelectionAction {
        public LockAction() {
        }

        protected override void InvokeImpl(DrawingView context, List<Figure> copyOfSelectedFigures) {
        }
    }
}
