using System.Collections.Generic;
using IxdeRia.Core;

namespace IxdeRia.Actions.Adjustment {
    /// <summary>
    /// Rotates the selection by increment, which is set through the constructor or the setter.
    /// </summary>
    public class RotateAction : UndoAwareSelectionAction {
        private float increment;

        public RotateAction() {
        }

        public RotateAction(float aIncrement) {
        }

        public float Increment {
            set { this.increment = value; }
        }

        protected override void InvokeImpl(DrawingView aDrawingView, List<Figure> aSelectedFigures) {
        }
    }
}
