using IxdeRia.Core;
using IxdeRia.Graphics;
using Meltetix.Undo;

namespace IxdeRia.Actions.Shadow
{
	/// <summary>
	/// Undoable setter for the horizontal shadow offset of each selected figure.
	/// </summary>
	public class SetShadowXOffsetAction : UndoAwareSelectionValueAction<float>
	{
		protected override void SetValueImpl(Figure aFigure, float aValue)
		{
		}

		protected override void RegisterUndo(Figure aFigure, float aValue)
		{
		}
	}
}
