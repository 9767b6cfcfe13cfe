using System.Collections.Generic;
using System.Linq;
using IxdeRia.Core;
using IxdeRia.Figures;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Sends the selected figures to the back of the figures they are among, keeping their order
    /// to each other. Locked figures stay where they are.
    /// </summary>
    public class MoveToBackAction : UndoAwareSelectionAction {
        public MoveToBackAction() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
            foreach (Figure vFigure in Enumerable.Reverse(FigureOrder.ByIndex(aSelectedFigures))) {
                FigureOrder.ParentOf(vFigure).SetIndex(vFigure, 0);
            }
        }
    }
}
