using System.Collections.Generic;
using System.Linq;
using IxdeRia.Core;
using IxdeRia.Figures;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Moves the selected figures one step back in z-order, among the figures they are among.
    /// Locked figures stay where they are.
    /// </summary>
    public class MoveBackwardAction : UndoAwareSelectionAction {

        public MoveBackwardAction() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
            foreach (Figure vFigure in FigureOrder.ByIndex(aSelectedFigures)) {
                CompositeFigure vParent = FigureOrder.ParentOf(vFigure);
                int vIndex = vParent.Figures.IndexOf(vFigure);
                if (vIndex > 0) {
                    vParent.SetIndex(vFigure, vIndex - 1);
                }
            }
        }
    }
}
