using System.Collections.Generic;
using System.Linq;
using IxdeRia.Core;
using IxdeRia.Figures;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Groups the selected figures as one undoable command. The group takes the place of the
    /// front-most of them, among the figures that one is among, and becomes the selection. Locked
    /// figures are left out.
    /// </summary>
    public class GroupAction : UndoAwareSelectionAction {
        public GroupAction() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
            List<Figure> vFigures = FigureOrder.ByIndex(aSelectedFigures);
            if (vFigures.Count == 0) {
                return;
            }
            Figure vFront = vFigures[vFigures.Count - 1];
            CompositeFigure vParent = FigureOrder.ParentOf(vFront);
            int vIndex = vParent.Figures.TakeWhile(_ => _ != vFront).Count(_ => !vFigures.Contains(_));
            RegisterUndos(aContext);
            GroupFigure vGroup = new GroupFigure();
            vParent.AddFigure(vGroup);
            foreach (Figure vFigure in vFigures) {
                RemoveInPlace(vFigure);
                vGroup.AddFigure(vFigure);
            }
            vParent.SetIndex(vGroup, vIndex);
            aContext.ClearSelection();
            aContext.AddSelection(vGroup);
        }
    }
}
