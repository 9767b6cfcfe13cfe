/*
 * Changes the drawing's background paint as an undoable value action that works on the drawing
 * itself rather than on selected figures.
 */
using IxdeRia.Core;
using IxdeRia.Document;
using IxdeRia.Graphics;
using IxdeRia.Undo.Changes;
using Meltetix.Undo;

namespace IxdeRia.Actions.Canvas {

    public class SetBackgroundColorAction : UndoAwareDrawingValueAction<EWPaint> {
        public SetBackgroundColorAction() {
        }

        protected override EWPaint GetValue(DrawingFigure aFigure) {
            return aFigure.BackgroundColor;
        }

        /// <summary>
        /// The setter is run on the drawing the base class hands to SetDrawingProperty; aFigure is
        /// not read here.
        /// </summary>
        protected override void SetValueImpl(DrawingFigure aFigure, EWPaint aValue) {
			this.SetDrawingProperty(
				(DrawingFigure aDrawing) => aDrawing.BackgroundColor = aValue
			);
		}

        /// <summary>
        /// The PropertyChange pairs a getter with a setter, so undo can read the current background
        /// paint and write the earlier one back.
        /// </summary>
        protected override void RegisterUndo(DrawingFigure aFigure, EWPaint aValue, UndoContext aContext) {
			this.RegisterUndoForDrawingProperty(
				new PropertyChange<EWPaint>(
					"Change Background Color", 
					(DrawingFigure aDrawing) => aDrawing.BackgroundColor, 
					(DrawingFigure aDrawing, EWPaint vValue) => aDrawing.BackgroundColor = vValue
				)
			);
		}
	}
}
