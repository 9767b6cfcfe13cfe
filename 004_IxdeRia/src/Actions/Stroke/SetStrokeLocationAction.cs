/*
 * Gets and sets where the stroke lies on selected figures that are StrokedShape, going through
 * SetStrokeLocation rather than the property. Undo keeps the old location, read before the change,
 * and sets it back the same way.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Stroke
{
	public class SetStrokeLocationAction : UndoAwareSelectionValueAction<EWStrokeLocation>
	{
		protected override EWStrokeLocation GetValue(Figure aFigure)
		{
			return ((StrokedShape) aFigure).StrokeLocation;
		}

		protected override bool IsInstance(Figure aFigure)
		{
			return aFigure is StrokedShape;
		}

		protected override void SetValueImpl(Figure aFigure, EWStrokeLocation aValue)
		{
			((StrokedShape) aFigure).SetStrokeLocation(aValue);
		}

		protected override void RegisterUndo(Figure aFigure, EWStrokeLocation aValue)
		{
			EWStrokeLocation vOld = GetValue(aFigure);
			DoWithUndo(Label, aFigure, _ => SetValueImpl(_, aValue), _ => SetValueImpl(_, vOld));
		}
	}
}
