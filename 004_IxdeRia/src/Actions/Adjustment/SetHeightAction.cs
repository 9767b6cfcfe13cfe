/*
 * Gets a figure's height and sets it on figures that can take new bounds, keeping their left, top
 * and width. Undo keeps a clone of the old bounds and restores them whole, so an undo also puts
 * back any other side that changed.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;
using Meltetix.Undo;

namespace IxdeRia.Actions.Adjustment
{
	public class SetHeightAction : UndoAwareSelectionValueAction<float>
	{
		protected override float GetValue(Figure aFigure)
		{
			return aFigure.Height;
		}

		protected override bool IsInstance(Figure aFigure)
		{
			return aFigure is SizeableFromBounds;
		}

		protected override void SetValueImpl(Figure aFigure, float aValue)
		{
			EWRectangle vBounds = aFigure.Bounds;
			((SizeableFromBounds) aFigure).SetBounds(EWRectangle.FromLTWH(vBounds.x, vBounds.y, vBounds.width, aValue));
		}

		protected override void RegisterUndo(Figure aFigure, float aValue)
		{
			EWRectangle vOld = aFigure.Bounds.Clone();
			DoWithUndo(Label, (SizeableFromBounds) aFigure, _ => SetValueImpl(aFigure, aValue), _ => _.SetBounds(vOld));
		}
	}
}
