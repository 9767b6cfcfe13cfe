using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Figures;

namespace IxdeRia.Actions {
    /// <summary>
    /// Sets the side count on PolygonFigure only; no lower bound is checked here.
    /// </summary>
    public class SetPolygonSidesAction : UndoAwareSelectionValueAction<int> {

        protected override void SetValueImpl(Figure aFigure, int aValue) {
            var vFigure = aFigure as PolygonFigure;
            if (vFigure != null) {
                vFigure.Sides = aValue;
            }
        }

        protected override void RegisterUndo(Figure aFigure, int aValue) {
        }
    }
}
