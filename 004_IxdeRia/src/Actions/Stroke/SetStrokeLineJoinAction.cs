/*
 * Sets the line join of the selected stroked figures as an undoable value action. IsInstance
 * accepts only Stroked figures, and GetValue reads the join through that cast.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Undo.Changes;

namespace IxdeRia.Actions.Stroke {
    public class SetStrokeLineJoinAction : UndoAwareSelectionValueAction<EWLineJoin> {
        protected override EWLineJoin GetValue(Figure aFigure) {
            return ((Stroked) aFigure).LineJoin;
        }

        protected override bool IsInstance(Figure aFigure) {
            return aFigure is Stroked;
        }

        /// <summary>
        /// Writes the join to each selected Stroked figure; the aFigure argument is not read.
        /// </summary>
        protected override void SetValueImpl(Figure aFigure, EWLineJoin aValue) {
            this.SetSelectedFiguresStrokeProperty((Stroked aStroked) => aStroked.LineJoin = aValue);
        }

        /// <summary>
        /// The PropertyChange lets undo read each selected stroked figure's join now and write it
        /// back later, under the label "Set Line Join".
        /// </summary>
        protected override void RegisterUndo(Figure aFigure, EWLineJoin aValue) {
            this.RegisterUndoForSelectedStrokedFigures(new PropertyChange<EWLineJoin>("Set Line Join", (Stroked aStroked) => aStroked.LineJoin , (Stroked aStroked, EWLineJoin aLineJoin) => aStroked.LineJoin = aLineJoin));
        }
    }
}
