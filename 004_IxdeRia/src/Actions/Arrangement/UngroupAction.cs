using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Breaks selected groups into their children.
    /// </summary>
    public class UngroupAction : UndoAwareSelectionAction {

        public UngroupAction() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
        }
    }
}
