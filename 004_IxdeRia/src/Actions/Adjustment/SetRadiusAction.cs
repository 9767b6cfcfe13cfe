/*
 * Sets the radius of the selected circle figures as an undoable value action. IsInstance accepts
 * only CircleFigure, and GetValue reads a figure's radius through that cast.
 */
using IxdeRia.Core;
using IxdeRia.Figures;

namespace IxdeRia.Actions.Adjustment {

    public class SetRadiusAction : UndoAwareSelectionValueAction<float> {
        protected override float GetValue(Figure aFigure) {
            return ((CircleFigure) aFigure).Radius;
        }

        protected override bool IsInstance(Figure aFigure) {
            return aFigure is CircleFigure;
        }

        /// <summary>
        /// Writes the radius to every selected CircleFigure, not only to aFigure.
        /// </summary>
        protected override void SetValueImpl(Figure aFigure, float aValue) {
            this.SetSelectedFiguresProperty<CircleFigure>(vCircle => vCircle.Radius = aValue);
        }

        /// <summary>
        /// The undo reads and restores the radii of the selected circles under the label "Set
        /// Radius", so neither aSelectedFigure nor aValue enters it.
        /// </summary>
        protected override void RegisterUndo(Figure aSelectedFigure, float aValue) {
            this.RegisterUndoForSelectedFiguresProperty(this.RegisterPropertyChangeForUndo<CircleFigure, float>("Set Radius", vCircle => vCircle.Radius));
        }
    }
}
