using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Groups the selected figures as one undoable command.
    /// </summary>
    public class GroupAction : UndoAwareSelectionAction {
        public GroupAction() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
        }
    }
}
