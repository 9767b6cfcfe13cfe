using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    /// <summary>
    /// Sets one point on selected lines; pointType picks which point.
    /// </summary>
    public class SetLinePointAction : UndoAwareSelectionCompositeValueAction<EWImmutablePoint> {
        private readonly PointType pointType;

        public SetLinePointAction(PointType aPointType) {
        }

        protected override void SetValueForSelection(IEnumerable<Figure> aSelectedFigures, EWImmutablePoint aValue) {
        }

        protected override void RegisterUndo(Figure aFigure, object aValue) {
        }
    } 
}
