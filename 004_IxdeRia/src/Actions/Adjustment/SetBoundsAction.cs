/*
 * Sets one rectangle as the bounds of each selected figure sized from its bounds, via the
 * selection value action base. RegisterUndo registers an undo that restores a clone taken before
 * the change, and a redo that sets the value.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    public class SetBoundsAction : UndoAwareSelectionValueAction<EWRectangle> {

        protected override EWRectangle GetValue(Figure aFigure) {
            return aFigure.Bounds.Clone();
        }

        protected override bool IsInstance(Figure aFigure) {
            return aFigure is SizeableFromBounds;
        }

        protected override void SetValueImpl(Figure aFigure, EWRectangle aValue) {
            ((SizeableFromBounds) aFigure).SetBounds(aValue);
        }

        protected override void RegisterUndo(Figure aFigure, EWRectangle aValue) {
            EWRectangle vOld = aFigure.Bounds.Clone();
            DoWithUndo(Label, (SizeableFromBounds) aFigure, _ => _.SetBounds(aValue), _ => _.SetBounds(vOld));
        }
    }
}
