/*
 * Gets and sets the vertical centre of any figure by moving it by the difference: setting 50 on a
 * figure centred at y 30 moves it by 20. Undo moves it back to the old centre.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;
using Meltetix.Undo;

namespace IxdeRia.Actions.Adjustment
{
	public class SetCenterYAction : UndoAwareSelectionValueAction<float>
	{
		protected override float GetValue(Figure aFigure)
		{
			return aFigure.Center.y;
		}

		protected override bool IsInstance(Figure aFigure)
		{
			return true;
		}

		protected override void SetValueImpl(Figure aFigure, float aValue)
		{
			aFigure.Move(0, aValue - aFigure.Center.y);
		}

		protected override void RegisterUndo(Figure aFigure, float aValue)
		{
			float vOld = aFigure.Center.y;
			DoWithUndo(Label, aFigure, _ => _.Move(0, aValue - _.Center.y), _ => _.Move(0, vOld - _.Center.y));
		}
	}
}
