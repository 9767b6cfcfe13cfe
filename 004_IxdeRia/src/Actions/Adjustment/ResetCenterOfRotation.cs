/*
 * Sets the centre-of-rotation ratio of each selected, unlocked Rotatable figure to (0.5, 0.5).
 * Each figure gets an undo that restores its previous ratio and a redo that sets the middle again.
 */
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    /// <summary>
    /// Resets the center of rotation of the selected figures to their middle.
    /// </summary>
    public class ResetCenterOfRotation : UndoAwareSelectionAction {
        public ResetCenterOfRotation() {
        }

        protected override void InvokeImpl(DrawingView aDrawingView, List<Figure> aSelectedFigures) {
            foreach (Figure vFigure in aSelectedFigures) {
                Rotatable vRotatable = vFigure as Rotatable;
                if (vRotatable != null && !vFigure.LockedInDrawing) {
                    // Read before the change, so the undo closure holds the figure's own old
                    // ratio.
                    EWSize vOld = vRotatable.CenterOfRotationRatio;
                    vRotatable.SetCenterOfRotationRatio(new EWSize(0.5f, 0.5f));
                    AddUndoRedo(() => vRotatable.SetCenterOfRotationRatio(vOld), () => vRotatable.SetCenterOfRotationRatio(new EWSize(0.5f, 0.5f)));
                }
            }
        }
    }
}
