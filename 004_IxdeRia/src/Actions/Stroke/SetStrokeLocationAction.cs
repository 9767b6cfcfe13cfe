using IxdeRia.Core;
using IxdeRia.Graphics;
using Meltetix.Undo;

namespace IxdeRia.Actions.Stroke
{
	/// <summary>
	/// Undoable setter for the stroke location of each selected figure.
	/// </summary>
	public class SetStrokeLocationAction : UndoAwareSelectionValueAction<EWStrokeLocation>
	{
		protected override void SetValueImpl(Figure aFigure, EWStrokeLocation aValue)
		{
		}

		protected override void RegisterUndo(Figure aFigure, EWStrokeLocation aValue)
		{
		}
	}
}
