using Meltetix.Actions;
using IxdeRia.Actions;
using IxdeRia.Core;

namespace Meltetix.TouchDraw.Editor.Actions
{
	/// <summary>
	/// In-place duplicate command taking the same two delegates as DuplicateAction.
	/// </summary>
	public class DuplicateInPlaceAction : ContextualAction, ContextSensitive
	{
		readonly CreateClip createClip;
		readonly PasteDelegate pasteDelegate;
		public DuplicateInPlaceAction()
		{
		}

		public DuplicateInPlaceAction(CreateClip createClip, PasteDelegate pasteImpl)
		{
			this.createClip = createClip;
			pasteDelegate = pasteImpl;
		}

		/// <summary>
		/// Copies the selection of the drawing view and pastes it once, as one undo step, where it is.
		/// </summary>
		public void Invoke(object aContext)
		{
			DrawingView vView = (DrawingView) aContext;
			createClip(vView);
			UndoAwareSelectionAction.InOneStep(vView, () => pasteDelegate(vView, 0, 0, 1));
		}
	}
}
