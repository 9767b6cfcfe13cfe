/*
 * Sets a figure's Y by moving the whole figure by the difference: Y 10 set to 40 moves it by 30.
 * Undo moves it back to the old Y from wherever it then is.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;
using Meltetix.Undo;

namespace IxdeRia.Actions.Adjustment
{
	public class SetYAction : UndoAwareSelectionValueAction<float>
	{
		protected override float GetValue(Figure aFigure)
		{
			return aFigure.Y;
		}

		protected override bool IsInstance(Figure aFigure)
		{
			return true;
		}

		protected override void SetValueImpl(Figure aFigure, float aValue)
		{
			aFigure.Move(0, aValue - aFigure.Y);
		}

		protected override void RegisterUndo(Figure aFigure, float aValue)
		{
			float vOld = aFigure.Y;
			DoWithUndo(Label, aFigure, _ => _.Move(0, aValue - _.Y), _ => _.Move(0, vOld - _.Y));
		}
	}
}
