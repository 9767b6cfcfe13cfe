using Meltetix.Actions;
using IxdeRia.Actions;
using IxdeRia.Core;
using Meltetix.Undo;

namespace Meltetix.TouchDraw.Editor.Actions
{
	/// <summary>
	/// Duplicate command built from a clip creator and a paste delegate; the parameterless form
	/// leaves both unset.
	/// </summary>
	public class DuplicateAction : ContextualAction, ContextSensitive
	{
		readonly CreateClip createClip;
		readonly PasteDelegate pasteDelegate;

		public DuplicateAction()
		{
		}

		public DuplicateAction(CreateClip createClip, PasteDelegate pasteImpl)
		{
			this.createClip = createClip;
			pasteDelegate = pasteImpl;
		}

		/// <summary>
		/// Copies the selection of the drawing view and pastes it once, displaced as a paste is, as
		/// one undo step.
		/// </summary>
		public void Invoke(object context)
		{
			DrawingView vView = (DrawingView) context;
			createClip(vView);
			UndoAwareSelectionAction.InOneStep(vView, () => pasteDelegate(vView, PasteAction.PASTE_OFFSET, PasteAction.PASTE_OFFSET, 1));
		}
	}
}
