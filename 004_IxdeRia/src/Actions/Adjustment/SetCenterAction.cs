using System.Collections.Generic;
using IxdeRia.Core;

namespace IxdeRia.Actions.Adjustment {
    using Graphics;

    public class SetCenterAction : UndoAwareSelectionCompositeValueAction<EWPoint> {
        public SetCenterAction() {
        }

        protected override void SetValueForSelection(IEnumerable<Figure> aSelectedFigures, EWPoint aValue) {
            foreach (Figure vFigure in aSelectedFigures) {
                EWRectangle vBounds = vFigure.Bounds;
                // Each figure is moved by the offset from its own bounds center, so every figure
                // ends up centered on the value.
                vFigure.MoveBy(aValue.x - vBounds.centerX(), aValue.y - vBounds.centerY());
            }
        }

        protected override void RegisterUndo(Figure aFigure, object aValue) {
            EWPoint vValue = (EWPoint) aValue;
            // The undo closure works out the offset from the bounds at undo time.
            aFigure.RegisterUndo(t => t.MoveBy(vValue.x - t.Bounds.centerX(), vValue.y - t.Bounds.centerY()));
        }
    }
}
