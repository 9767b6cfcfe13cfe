using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Geometry;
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

		public void Invoke(object context)
		{
		}
	}
}
