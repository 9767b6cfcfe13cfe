using IxdeRia.Core;
using IxdeRia.Figures;
using Meltetix.Undo;

namespace IxdeRia.Actions
{
	/// <summary>
	/// Undoable setter for how many points each selected star has.
	/// </summary>
	public class SetStarPointsAction : UndoAwareSelectionValueAction<int>
	{
		protected override void SetValueImpl(Figure aFigure, int aValue)
		{
		}

		protected override void RegisterUndo(Figure aFigure, int aValue)
		{
		}
	}
}
