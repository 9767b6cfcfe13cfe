/*
 * Adds a fixed angle to the rotation of every selected, unlocked Rotatable figure, registering an
 * undo and a redo per figure inside the command's single undo step.
 */
using System.Collections.Generic;
using IxdeRia.Core;

namespace IxdeRia.Actions.Adjustment {
    public class RotateAction : UndoAwareSelectionAction {
        /// <summary>
        /// Zero unless given, so the parameterless constructor leaves rotations as they are until
        /// Increment is set.
        /// </summary>
        private float increment;

        public RotateAction() {
        }

        public RotateAction(float aIncrement) {
            increment = aIncrement;
        }

        public float Increment {
            set { this.increment = value; }
        }

        /// <summary>
        /// Locked figures and figures that do not rotate are left as they are.
        /// </summary>
        protected override void InvokeImpl(DrawingView aDrawingView, List<Figure> aSelectedFigures) {
            foreach (Figure vFigure in aSelectedFigures) {
                Rotatable vRotatable = vFigure as Rotatable;
                if (vRotatable != null && !vFigure.LockedInDrawing) {
                    // Undo sets this value back directly rather than subtracting the increment.
                    float vOld = vRotatable.Rotation;
                    vRotatable.SetRotation(vOld + increment);
                    AddUndoRedo(() => vRotatable.SetRotation(vOld), () => vRotatable.SetRotation(vOld + increment));
                }
            }
        }
    }
}
