/*
 * Moves the unlocked selected figures one step in the direction the action was built with, reading
 * the step size anew on each invocation. Each figure's undo is registered before it moves, so undo
 * can put it back.
 */
using System;
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment
{
	public class MoveAction : UndoAwareSelectionAction
	{
		private readonly Func<float> getIncrement;
		private readonly MoveType moveType;

		public MoveAction(Func<float> aGetIncrement, MoveType aType)
		{
			getIncrement = aGetIncrement;
			moveType = aType;
		}

		/// <summary>
		/// Locked figures stay where they are.
		/// </summary>
		protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures)
		{
			float vStep = getIncrement();
			// Left and Up negate the step: with a step of 5, Left gives (-5, 0), Up (0, -5) and
			// Down (0, 5).
			float vX = moveType == MoveType.Left ? -vStep : moveType == MoveType.Right ? vStep : 0;
			float vY = moveType == MoveType.Up ? -vStep : moveType == MoveType.Down ? vStep : 0;
			foreach (Figure vFigure in aSelectedFigures)
			{
				if (!vFigure.LockedInDrawing)
				{
					RegisterUndos(vFigure);
					vFigure.Move(vX, vY);
				}
			}
		}
	}
}
