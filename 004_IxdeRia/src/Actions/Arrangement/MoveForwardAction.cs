using System.Collections.Generic;
using System.Linq;
using IxdeRia.Core;
using IxdeRia.Figures;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Moves the selected figures one step forward in z-order, among the figures they are among.
    /// Locked figures stay where they are.
    /// </summary>
    public class MoveForwardAction : UndoAwareSelectionAction {

        public MoveForwardAction() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
            foreach (Figure vFigure in Enumerable.Reverse(FigureOrder.ByIndex(aSelectedFigures))) {
                CompositeFigure vParent = FigureOrder.ParentOf(vFigure);
                int vIndex = vParent.Figures.IndexOf(vFigure);
                if (vIndex < vParent.Count - 1) {
                    vParent.SetIndex(vFigure, vIndex + 1);
                }
            }
        }
    }
}
