/*
 * Moves each selected, unlocked figure along y so its top edge meets the top of their combined
 * bounds; with tops at 5 and 20, the second moves by -15. Each move is registered for undo before
 * redrawing.
 */
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Arrangement {
    public class AlignTopAction : UndoAwareMoveOrResizeAction {
        protected override int ApplicableCount {
            // Enables the command from two selected figures, locked ones counted.
            get { return -2; }
        }

        public AlignTopAction() {
        }

        /// <summary>
        /// Aligns to the bounds of the figures together; locked figures stay where they are.
        /// </summary>
        protected override void InvokeImpl(DrawingView aDrawingView, List<Figure> aSelectedFigures) {
            List<Figure> vFigures = Unlocked(aSelectedFigures);
            EWRectangle vBounds = aDrawingView.Drawing.BoundingRectForList(vFigures);
            foreach (Figure vFigure in vFigures) {
                MoveWithUndo(vFigure, 0, vBounds.y - vFigure.Bounds.y);
            }
            MovedOrResized();
        }
    }
}
