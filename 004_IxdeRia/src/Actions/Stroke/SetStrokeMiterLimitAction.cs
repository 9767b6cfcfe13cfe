using IxdeRia.Core;
using IxdeRia.Graphics;
using Meltetix.Undo;

namespace IxdeRia.Actions.Stroke
{
	/// <summary>
	/// Undoable setter for the stroke miter limit of each selected figure.
	/// </summary>
	public class SetStrokeMiterLimitAction : UndoAwareSelectionValueAction<float>
	{
		protected override void SetValueImpl(Figure aFigure, float aValue)
		{
		}

		protected override void RegisterUndo(Figure aFigure, float aValue)
		{
		}
	}
}
