using System.Collections.Generic;
using System.Linq;
using Meltetix.Actions;
using IxdeRia.Actions;
using IxdeRia.Core;

namespace Meltetix.TouchDraw.Editor.Actions
{
	/// <summary>
	/// Cut command for a context, with an optional clip-creating delegate.
	/// </summary>
	public class CutAction : ContextualAction, ContextSensitive
	{
		readonly CreateClip createClip;
		public CutAction()
		{
		}

		public CutAction(CreateClip aCreateClip)
		{
			createClip = aCreateClip;
		}

		/// <summary>
		/// Copies the selection of the drawing view, then deletes it as one undo step.
		/// </summary>
		public void Invoke(object aContext)
		{
			DrawingView vView = (DrawingView) aContext;
			createClip(vView);
			List<Figure> vFigures = vView.SelectedFigures.ToList();
			vView.ClearSelection();
			UndoAwareSelectionAction.InOneStep(vView, () => vView.Drawing.RemoveAll(vFigures));
		}
	}
}
