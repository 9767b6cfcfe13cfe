using System.Linq;
using IxdeRia.Core;
using Meltetix.Actions;
using Meltetix.Undo;

namespace Meltetix.TouchDraw.Editor.Actions
{
	/// <summary>
	/// Undo command for a context.
	/// </summary>
	public class UndoAction : ContextualAction, ContextSensitive
	{
		public UndoAction()
		{
		}

		/// <summary>
		/// The context is a drawing view; its undo manager undoes the last step.
		/// A figure the step takes out of the drawing leaves the selection.
		/// </summary>
		public void Invoke(object aContext)
		{
			((UndoAware)aContext).UndoManager.Undo();
			DrawingView vView = (DrawingView)aContext;
			foreach (Figure vFigure in vView.SelectedFigures.Except(vView.Drawing.AllFigures).ToList())
				vView.RemoveSelection(vFigure);
		}
	}
}
