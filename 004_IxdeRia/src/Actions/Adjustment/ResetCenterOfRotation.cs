using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    /// <summary>
    /// Resets the center of rotation of the selected figures.
    /// </summary>
    public class ResetCenterOfRotation : UndoAwareSelectionAction {
        public ResetCenterOfRotation() {
        }

        protected override void InvokeImpl(DrawingView aDrawingView, List<Figure> aSelectedFigures) {
        }
    }
}
