/*
 * Sets the line cap of the selected stroked figures as an undoable value action. IsInstance
 * accepts only Stroked figures, and GetValue reads the cap through that cast.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Undo.Changes;

namespace IxdeRia.Actions.Stroke {
    public class SetStrokeLineCapAction : UndoAwareSelectionValueAction<EWLineCap> {
        protected override EWLineCap GetValue(Figure aFigure) {
            return ((Stroked) aFigure).LineCap;
        }

        protected override bool IsInstance(Figure aFigure) {
            return aFigure is Stroked;
        }

        /// <summary>
        /// Assigns the cap to every selected Stroked figure, not only to aFigure.
        /// </summary>
        protected override void SetValueImpl(Figure aFigure, EWLineCap aValue) {
            this.SetSelectedFiguresStrokeProperty((Stroked aStroked) => aStroked.LineCap = aValue);
        }

        /// <summary>
        /// The undo reads and restores the cap of each selected stroked figure under the label "Set
        /// Line Cap"; aFigure and aValue are not used.
        /// </summary>
        protected override void RegisterUndo(Figure aFigure, EWLineCap aValue) {
            this.RegisterUndoForSelectedStrokedFigures(new PropertyChange<EWLineCap>("Set Line Cap", (Stroked aStroked) => aStroked.LineCap , (Stroked aStroked, EWLineCap aLineCap) => aStroked.LineCap = aLineCap));
        }
    }
}
