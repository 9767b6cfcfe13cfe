/*
 * Adds a rectangle of deltas to the bounds of each selected figure sized from its bounds, via the
 * selection value action base. The X, Y, width and height increment actions each pass one with a
 * single non-zero field.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    public class IncrementBoundsAction : UndoAwareSelectionValueAction<EWRectangle> {
        protected override void SetValueImpl(Figure aFigure, EWRectangle aValue) {
            var vFigure = aFigure as SizeableFromBounds;
            if (vFigure != null) {
                // Fields are added, not set: (5, 0, 0, 0) on bounds (10, 10, 20, 20) gives (15,
                // 10, 20, 20).
                vFigure.SetBounds(EWRectangle.FromLTWH(
                    vFigure.Bounds.x + aValue.x, 
                    vFigure.Bounds.y + aValue.y, 
                    vFigure.Bounds.width + aValue.width, 
                    vFigure.Bounds.height + aValue.height));
            }
        }

        protected override EWRectangle GetValue(Figure aFigure) {
            return aFigure.Bounds.Clone();
        }

        protected override bool IsInstance(Figure aFigure) {
            return aFigure is SizeableFromBounds;
        }

        protected override void RegisterUndo(Figure aFigure, EWRectangle aValue) {
            EWRectangle vOld = aFigure.Bounds.Clone();
            DoWithUndo(Label, (SizeableFromBounds) aFigure, _ => SetValueImpl(aFigure, aValue), _ => _.SetBounds(vOld));
        }
    }
}
