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
		protected override int GetValue(Figure aFigure)
		{
			return ((StarFigure) aFigure).Points;
		}

		protected override bool IsInstance(Figure aFigure)
		{
			return aFigure is StarFigure;
		}

		protected override void SetValueImpl(Figure aFigure, int aValue)
		{
			((StarFigure) aFigure).Points = aValue;
		}

		/// <summary>
		/// Nothing to add: setting the points records its own undo.
		/// </summary>
		protected override void RegisterUndo(Figure aFigure, int aValue)
		{
		}
	}
}
