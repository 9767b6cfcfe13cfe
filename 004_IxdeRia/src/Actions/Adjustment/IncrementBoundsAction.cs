using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    /// <summary>
    /// Adds the given rectangle to each figure's bounds component by component, so the value is a
    /// delta and not a target.
    /// </summary>
    public class IncrementBoundsAction : UndoAwareSelectionValueAction<EWRectangle> {
        private readonly BoundsOperationType type;

        /// <summary>
        /// Example: bounds (10,20,30,40) plus value (5,0,-10,0) gives (15,20,20,40). A negative
        /// delta can make width or height negative. Only SizeableFromBounds figures change; others
        /// are skipped.
        /// </summary>
        protected override void SetValueImpl(Figure aFigure, EWRectangle aValue) {
            var vFigure = aFigure as SizeableFromBounds;
            if (vFigure != null) {
                // Changing comes before and Changed after the bounds change, so listeners see one
                // bracketed edit.
                vFigure.Changing();
                vFigure.Bounds = EWRectangle.FromLTWH(
                    vFigure.Bounds.X + aValue.X, 
                    vFigure.Bounds.Y + aValue.Y, 
                    vFigure.Bounds.Width + aValue.Width, 
                    vFigure.Bounds.Height + aValue.Height);
                vFigure.Changed();
            }
        }

        protected override void RegisterUndo(Figure aFigure, EWRectangle aValue) {
        }
    }
}
