/*
 * Places selected figures at a common centre point. Reading gives the centre of the union of their
 * bounds. Writing moves each figure by its own offset so that its bounds centre lands on the
 * point, which stacks several figures on one centre. Undo moves a figure until its centre equals
 * the stored point again.
 */
using System.Collections.Generic;
using System.Linq;
using IxdeRia.Core;

namespace IxdeRia.Actions.Adjustment {
    using Graphics;

    public class SetCenterAction : UndoAwareSelectionCompositeValueAction<EWPoint> {
        public SetCenterAction() {
        }

        /// <summary>
        /// The centre of the bounds around the figures.
        /// </summary>
        protected override EWPoint GetValueFromSelection(IEnumerable<Figure> aSelectedFigures) {
            EWRectangle vBounds = null;
            foreach (Figure vFigure in aSelectedFigures) {
                // Example: bounds (0, 0, 10, 10) and (20, 0, 10, 10) unite to (0, 0, 30, 10),
                // centre (15, 5); an empty selection yields a new EWPoint().
                vBounds = vBounds == null ? vFigure.Bounds.Clone() : vBounds.Union(vFigure.Bounds);
            }
            return vBounds == null ? new EWPoint() : vBounds.CenterPoint;
        }

        protected override EWPoint GetValueForUndo(Figure aFigure) {
            return aFigure.Bounds.CenterPoint;
        }

        protected override bool IsInstance(Figure aFigure) {
            return true;
        }

        protected override bool IsToolApplicable(DrawingView aDrawingView, IEnumerable<Figure> aSelectedFigures) {
            return aSelectedFigures.Any();
        }

        protected override void SetValueForSelection(IEnumerable<Figure> aSelectedFigures, EWPoint aValue) {
            foreach (Figure vFigure in aSelectedFigures) {
                EWRectangle vBounds = vFigure.Bounds;
                // Example: a figure centred at (5, 5) with the value (15, 5) moves by (10, 0).
                vFigure.Move(aValue.x - vBounds.CenterX, aValue.y - vBounds.CenterY);
            }
        }

        protected override void RegisterUndo(Figure aFigure, object aValue) {
            EWPoint vValue = (EWPoint) aValue;
            // The offset is worked out when undo runs, from the figure's bounds at that moment,
            // not when it is registered.
            aFigure.RegisterUndo(t => t.Move(vValue.x - t.Bounds.CenterX, vValue.y - t.Bounds.CenterY));
        }
    }
}
