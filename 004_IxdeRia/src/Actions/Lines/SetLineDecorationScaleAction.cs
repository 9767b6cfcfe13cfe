using IxdeRia.Core;
using IxdeRia.Lines;
using Meltetix.Undo;

namespace IxdeRia.Actions.Lines
{
	/// <summary>
	/// Undoable setter for the scale of the line decoration of the type chosen.
	/// </summary>
	public class SetLineDecorationScaleAction : UndoAwareSelectionValueAction<float>
	{
		private readonly LineDecorationType decorationType;

		protected override void SetValueImpl(Figure aFigure, float aValue)
		{
		}

		protected override void RegisterUndo(Figure aFigure, float aValue)
		{
		}
	}
}
