using System.Collections.Generic;
using System.Linq;
using IxdeRia.Core;

namespace IxdeRia.Actions {
    /// <summary>
    /// Common base for actions that move or resize the selection.
    /// </summary>
    public abstract class UndoAwareMoveOrResizeAction : UndoAwareSelectionAction {
        protected UndoAwareMoveOrResizeAction() {
        }

        /// <summary>
        /// The figures that are not locked, the only ones moved.
        /// </summary>
        protected static List<Figure> Unlocked(List<Figure> aFigures) {
            return aFigures.Where(_ => !_.LockedInDrawing).ToList();
        }

        /// <summary>
        /// Moves the figure, registering where it was for undo.
        /// </summary>
        protected void MoveWithUndo(Figure aFigure, float dx, float dy) {
            RegisterUndos(aFigure);
            aFigure.Move(dx, dy);
        }

        /// <summary>
        /// Redraws the view's foreground, so the selection handles follow the moved figures.
        /// </summary>
        protected void MovedOrResized() {
            if (drawingView != null) {
                drawingView.InvalidateForeground();
            }
        }
    }
}
