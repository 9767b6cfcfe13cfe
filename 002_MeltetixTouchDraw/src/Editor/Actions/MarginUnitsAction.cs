/*
 * Reads and sets the unit of measure of a drawing's margins. Undo records the property through a
 * getter and setter pair under the name "Set Margin Units".
 */
using IxdeRia.Actions;
using IxdeRia.Core;
using IxdeRia.Undo.Changes;
using Meltetix.TouchDraw.Figures;
using Meltetix.Undo;

namespace Meltetix.TouchDraw.Editor.Actions
{
	public class MarginUnitsAction : UndoAwareDrawingValueAction<UnitOfMeasure>
	{
		protected override UnitOfMeasure GetValue(DrawingFigure aFigure)
		{
			return ((TDDrawing) aFigure).MarginUnits;
		}

		protected override void SetValueImpl(DrawingFigure aFigure, UnitOfMeasure aValue)
		{
			// The value is set on the drawing through SetDrawingProperty.
			SetDrawingProperty((DrawingFigure aDrawing) => ((TDDrawing) aDrawing).MarginUnits = aValue);
		}

		protected override void RegisterUndo(DrawingFigure aFigure, UnitOfMeasure aValue, UndoContext aContext)
		{
			RegisterUndoForDrawingProperty(new PropertyChange<UnitOfMeasure>("Set Margin Units", (DrawingFigure aDrawing) => ((TDDrawing) aDrawing).MarginUnits, (DrawingFigure aDrawing, UnitOfMeasure aUnits) => ((TDDrawing) aDrawing).MarginUnits = aUnits));
		}
	}
}
