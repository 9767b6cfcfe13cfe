/*
 * Sets a figure's X by moving the whole figure by the difference: X 10 set to 40 moves it by 30.
 * Undo moves it back to the old X from wherever it then is.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;
using Meltetix.Undo;

namespace IxdeRia.Actions.Adjustment
{
	public class SetXAction : UndoAwareSelectionValueAction<float>
	{
		protected override float GetValue(Figure aFigure)
		{
			return aFigure.X;
		}

		protected override bool IsInstance(Figure aFigure)
		{
			return true;
		}

		protected override void SetValueImpl(Figure aFigure, float aValue)
		{
			aFigure.Move(aValue - aFigure.X, 0);
		}

		protected override void RegisterUndo(Figure aFigure, float aValue)
		{
			float vOld = aFigure.X;
			DoWithUndo(Label, aFigure, _ => _.Move(aValue - _.X, 0), _ => _.Move(vOld - _.X, 0));
		}
	}
}
