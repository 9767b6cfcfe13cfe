/*
 * Gets and sets the scale of the start or end decoration of selected figures that are Line, the
 * end being chosen by the decoration type given at construction. Undo keeps the old scale and sets
 * it back through the same setter.
 */
using IxdeRia.Core;
using IxdeRia.Lines;

namespace IxdeRia.Actions.Lines
{
	public class SetLineDecorationScaleAction : UndoAwareSelectionValueAction<float>
	{
		private readonly LineDecorationType decorationType;

		public SetLineDecorationScaleAction(LineDecorationType aDecorationType)
		{
			decorationType = aDecorationType;
		}

		protected override float GetValue(Figure aFigure)
		{
			Line vLine = (Line) aFigure;
			return decorationType == LineDecorationType.Start ? vLine.StartDecorationScale : vLine.EndDecorationScale;
		}

		protected override bool IsInstance(Figure aFigure)
		{
			return aFigure is Line;
		}

		protected override void SetValueImpl(Figure aFigure, float aValue)
		{
			Line vLine = (Line) aFigure;
			// Any type other than Start sets the end scale.
			if (decorationType == LineDecorationType.Start)
			{
				vLine.StartDecorationScale = aValue;
			}
			else
			{
				vLine.EndDecorationScale = aValue;
			}
		}

		protected override void RegisterUndo(Figure aFigure, float aValue)
		{
			float vOld = GetValue(aFigure);
			DoWithUndo(Label, aFigure, _ => SetValueImpl(_, aValue), _ => SetValueImpl(_, vOld));
		}
	}
}
