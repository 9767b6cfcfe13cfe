/*
 * Switches the drawing's LimitStrokeScaling flag, acting on the drawing rather than on the
 * selection. Its undo is a property change labelled "Limit Stroke Scaling" that reads and writes
 * the same flag, registered through the base class.
 */
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Undo.Changes;
using Meltetix.Undo;

namespace IxdeRia.Actions.Canvas
{
	public class SetLimitStrokeScaling : UndoAwareDrawingValueAction<bool>
	{
		public SetLimitStrokeScaling()
		{
		}

		protected override bool GetValue(DrawingFigure aFigure)
		{
			return aFigure.LimitStrokeScaling;
		}

		protected override void SetValueImpl(DrawingFigure aFigure, bool aValue)
		{
			SetDrawingProperty((DrawingFigure aDrawing) => aDrawing.LimitStrokeScaling = aValue);
		}

		protected override void RegisterUndo(DrawingFigure aFigure, bool aValue, UndoContext aContext)
		{
			RegisterUndoForDrawingProperty(new PropertyChange<bool>("Limit Stroke Scaling", (DrawingFigure aDrawing) => aDrawing.LimitStrokeScaling, (DrawingFigure aDrawing, bool aLimit) => aDrawing.LimitStrokeScaling = aLimit));
		}
	}
}
