using IxdeRia.Actions;
using IxdeRia.Core;
using Meltetix.Undo;

namespace Meltetix.TouchDraw.Editor.Actions
{
	/// <summary>
	/// Undo-aware value action that carries a unit of measure for margins.
	/// </summary>
	public class MarginUnitsAction : UndoAwareDrawingValueAction<UnitOfMeasure>
	{
		protected override void SetValueImpl(DrawingFigure aFigure, UnitOfMeasure aValue)
		{
		}

		protected override void RegisterUndo(DrawingFigure aFigure, UnitOfMeasure aValue, UndoContext aContext)
		{
		}
	}
}
