/*
 * Sets the number of sides of selected polygon figures via the selection value action base, whose
 * SetValueImpl call writes Sides and whose edit groups the changes into one undo step.
 */
using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Figures;

namespace IxdeRia.Actions {
    public class SetPolygonSidesAction : UndoAwareSelectionValueAction<int> {

        protected override int GetValue(Figure aFigure) {
            return ((PolygonFigure) aFigure).Sides;
        }

        protected override bool IsInstance(Figure aFigure) {
            return aFigure is PolygonFigure;
        }

        protected override void SetValueImpl(Figure aFigure, int aValue) {
            var vFigure = aFigure as PolygonFigure;
            if (vFigure != null) {
                // Any int is passed to Sides as it is.
                vFigure.Sides = aValue;
            }
        }

        /// <summary>
        /// Nothing to add: setting Sides records its own undo.
        /// </summary>
        protected override void RegisterUndo(Figure aFigure, int aValue) {
        }
    }
}
