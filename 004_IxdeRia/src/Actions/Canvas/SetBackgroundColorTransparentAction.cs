using IxdeRia.Core;
using IxdeRia.Graphics;
using Meltetix.Undo;

namespace IxdeRia.Actions.Canvas
{
	/// <summary>
	/// Undoable switch, applied to the drawing itself rather than the selection, that makes the
	/// canvas background transparent.
	/// </summary>
	public class SetBackgroundColorTransparentAction : UndoAwareDrawingValueAction<bool>
	{
		public SetBackgroundColorTransparentAction()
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
