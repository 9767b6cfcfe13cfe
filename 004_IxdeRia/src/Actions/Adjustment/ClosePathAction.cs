/*
 * Sets the Closed flag through Path.Modify on the path of each selected, unlocked path figure, all
 * as one undoable command.
 */
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics.Paths;

namespace IxdeRia.Actions.Adjustment {
    public class ClosePathAction : UndoAwareSelectionAction {
        public ClosePathAction() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
            // The last subpath of each path figure; locked figures are left as they are.
            foreach (Figure vFigure in aSelectedFigures) {
                PathFigure vPathFigure = vFigure as PathFigure;
                if (vPathFigure != null && !vFigure.LockedInDrawing) {
                    // Captured before SetPath, so undo restores the path as it was, open or
                    // closed.
                    RegisterUndos(vFigure);
                    vPathFigure.SetPath(vPathFigure.Path.Modify(_ => _.Closed = true), false);
                }
            }
        }
    }
}
