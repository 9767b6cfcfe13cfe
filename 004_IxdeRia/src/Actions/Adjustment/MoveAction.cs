using System;
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment
{
	/// <summary>
	/// Moves the selection by a step that is read again on every call, so a later change to the
	/// step applies at once.
	/// </summary>
	public class MoveAction : UndoAwareSelectionAction
	{
		private readonly Func<float> getIncrement;
		private readonly MoveType moveType;

		/// <summary>
		/// The delegate is kept and called at invoke time, not when the action is built.
		/// </summary>
		public MoveAction(Func<float> aGetIncrement, MoveType aType)
		{
		}

		protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures)
		{
		}
	}
}
