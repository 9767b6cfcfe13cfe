using IxdeRia.Core;
using IxdeRia.Graphics;
using Meltetix.Undo;

namespace IxdeRia.Actions.Shadow
{
	/// <summary>
	/// Undoable setter for the vertical shadow offset of each selected figure.
	/// </summary>
	public class SetShadowYOffsetAction : UndoAwareSelectionValueAction<float>
	{
		protected override void SetValueImpl(Figure aFigure, float aValue)
		{
		}

		protected override void RegisterUndo(Figure aFigure, float aValue)
		{
		}
	}
}
