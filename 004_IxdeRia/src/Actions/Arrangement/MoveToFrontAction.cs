using System.Collections.Generic;
using System.Linq;
using IxdeRia.Core;
using IxdeRia.Figures;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Brings the selected figures to the front of the figures they are among, keeping their order
    /// to each other. Locked figures stay where they are.
    /// </summary>
    public class MoveToFrontAction : UndoAwareSelectionAction {
        public MoveToFrontAction() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
            foreach (Figure vFigure in FigureOrder.ByIndex(aSelectedFigures)) {
                FigureOrder.ParentOf(vFigure).SetIndex(vFigure, FigureOrder.ParentOf(vFigure).Count - 1);
            }
        }
    }
}
