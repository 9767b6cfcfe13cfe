/*
 * Gets and sets the horizontal centre of any figure by moving it by the difference, so its size
 * stays. Undo keeps the old centre and moves back by the difference measured when undo runs.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;
using Meltetix.Undo;

namespace IxdeRia.Actions.Adjustment
{
	public class SetCenterXAction : UndoAwareSelectionValueAction<float>
	{
		protected override float GetValue(Figure aFigure)
		{
			return aFigure.Center.x;
		}

		protected override bool IsInstance(Figure aFigure)
		{
			return true;
		}

		protected override void SetValueImpl(Figure aFigure, float aValue)
		{
			aFigure.Move(aValue - aFigure.Center.x, 0);
		}

		protected override void RegisterUndo(Figure aFigure, float aValue)
		{
			float vOld = aFigure.Center.x;
			DoWithUndo(Label, aFigure, _ => _.Move(aValue - _.Center.x, 0), _ => _.Move(vOld - _.Center.x, 0));
		}
	}
}
