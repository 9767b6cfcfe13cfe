using IxdeRia.Core;
using IxdeRia.Figures;
using Meltetix.Undo;

namespace IxdeRia.Actions.Canvas
{
	/// <summary>
	/// Undoable switch on the drawing that limits how strokes scale.
	/// </summary>
	public class SetLimitStrokeScaling : UndoAwareDrawingValueAction<bool>
	{
		public SetLimitStrokeScaling()
		{
		}

		protected override void SetValueImpl(DrawingFigure aFigure, bool aValue)
		{
		}

		protected override void RegisterUndo(DrawingFigure aFigure, bool aValue, UndoContext aContext)
		{
		}
	}
}
