using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Figures;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Snaps the selection using a PointConstrainer, given through the constructor or the setter.
    /// </summary>
    public class AlignToGridAction : UndoAwareMoveOrResizeAction {
        private PointConstrainer pointContrainer;

        public AlignToGridAction() {
        }

        public AlignToGridAction(PointConstrainer aPointConstrainer) {
            pointContrainer = aPointConstrainer;
        }

        public PointConstrainer PointConstrainer {
            set { pointContrainer = value; }
        }

        /// <summary>
        /// Moves the top-left corner of each figure to the point the constrainer gives for it;
        /// locked figures stay where they are.
        /// </summary>
        protected override void InvokeImpl(DrawingView aDrawingView, List<Figure> aSelectedFigures) {
            foreach (Figure vFigure in Unlocked(aSelectedFigures)) {
                EWRectangle vBounds = vFigure.Bounds;
                EWPoint vPoint = pointContrainer.ConstrainPoint(vBounds.x, vBounds.y);
                MoveWithUndo(vFigure, vPoint.x - vBounds.x, vPoint.y - vBounds.y);
            }
            MovedOrResized();
        }
    }
}
