/*
 * Gets and sets the miter limit of selected figures that are Stroked. Undo keeps the old limit,
 * read before the change, and sets it back through SetMiterLimit.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Stroke
{
	public class SetStrokeMiterLimitAction : UndoAwareSelectionValueAction<float>
	{
		protected override float GetValue(Figure aFigure)
		{
			return ((Stroked) aFigure).MiterLimit;
		}

		protected override bool IsInstance(Figure aFigure)
		{
			return aFigure is Stroked;
		}

		protected override void SetValueImpl(Figure aFigure, float aValue)
		{
			((Stroked) aFigure).SetMiterLimit(aValue);
		}

		protected override void RegisterUndo(Figure aFigure, float aValue)
		{
			float vOld = GetValue(aFigure);
			DoWithUndo(Label, aFigure, _ => SetValueImpl(_, aValue), _ => SetValueImpl(_, vOld));
		}
	}
}
