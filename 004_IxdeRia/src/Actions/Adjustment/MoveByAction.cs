/*
 * Shifts every selected, unlocked figure by AdjustmentContext's MoveByX and MoveByY, as one
 * undoable command.
 */
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    public class MoveByAction : UndoAwareSelectionAction {
        public MoveByAction() {
        }

        /// <summary>
        /// Locked figures stay where they are.
        /// </summary>
        protected override void InvokeImpl(DrawingView aDrawingView, List<Figure> aSelectedFigures) {
            foreach (Figure vFigure in aSelectedFigures) {
                if (!vFigure.LockedInDrawing) {
                    // Captures the path, bounds or position before Move, so undo puts the figure
                    // back.
                    RegisterUndos(vFigure);
                    vFigure.Move(AdjustmentContext.MoveByX, AdjustmentContext.MoveByY);
                }
            }
        }
    }
}
