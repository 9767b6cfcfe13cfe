using Meltetix.Actions;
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

		public void Invoke(object aContext)
		{
		}
	}
}
