using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Graphics.Paths;

namespace IxdeRia.Actions.Adjustment {
    /// <summary>
    /// Splits selected paths into separate figures as one undoable command.
    /// </summary>
    public class SeperatePathAction : UndoAwareSelectionAction {

        public SeperatePathAction() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
            // Each path figure of more than one subpath is replaced by a figure per subpath, in its
            // style. Locked figures are left as they are.
            List<Figure> vOld = new List<Figure>();
            List<Figure> vNew = new List<Figure>();
            foreach (Figure vFigure in aSelectedFigures) {
                PathFigure vPathFigure = vFigure as PathFigure;
                if (vPathFigure != null && vPathFigure.Path.Size > 1 && !vFigure.LockedInDrawing) {
                    for (int i = 0; i < vPathFigure.Path.Size; i++) {
                        vNew.Add(PathFigures.NewFigure(vPathFigure.Path.Subpath(i), vFigure, vFigure.Parent));
                    }
                    vOld.Add(vFigure);
                }
            }
            ReplaceFigures(aContext, vOld, vNew);
        }
    }
}
