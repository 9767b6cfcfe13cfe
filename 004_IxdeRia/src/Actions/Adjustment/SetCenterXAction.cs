using IxdeRia.Core;
using IxdeRia.Graphics;
using Meltetix.Undo;

namespace IxdeRia.Actions.Adjustment
{
	/// <summary>
	/// Undoable setter for the horizontal centre of each selected figure.
	/// </summary>
	public class SetCenterXAction : UndoAwareSelectionValueAction<float>
	{
		protected override void SetValueImpl(Figure aFigure, float aValue)
		{
		}

		protected override void RegisterUndo(Figure aFigure, float aValue)
		{
		}
	}
}
