using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Graphics.Paths;

namespace IxdeRia.Actions.Adjustment {

    /// <summary>
    /// Turns the selected figures into path figures as one undoable command: each figure with an
    /// outline that is not a path yet is replaced by a path figure of that outline, in its style.
    /// Locked figures are left as they are.
    /// </summary>
    public class ConvertToPathAction : UndoAwareSelectionAction {
        public ConvertToPathAction() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
            List<Figure> vOld = new List<Figure>();
            List<Figure> vNew = new List<Figure>();
            foreach (Figure vFigure in aSelectedFigures) {
                if (vFigure is ConvertableToPath && !(vFigure is PathFigure) && !vFigure.LockedInDrawing) {
                    vNew.Add(PathFigures.NewFigure(PathFigures.PathOf(vFigure), vFigure, vFigure.Parent));
                    vOld.Add(vFigure);
                }
            }
            ReplaceFigures(aContext, vOld, vNew);
        }
    }

}
