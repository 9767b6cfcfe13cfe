using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Graphics.Path;

namespace IxdeRia.Actions.Adjustment {
    /// <summary>
    /// Closes the paths in the selection as a single undoable command.
    /// </summary>
    public class ClosePathAction : UndoAwareSelectionAction {
        public ClosePathAction() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
        }
    }
}
