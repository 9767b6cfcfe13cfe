using Meltetix.Actions;
using Meltetix.Undo;

namespace Meltetix.TouchDraw.Editor.Actions
{
	/// <summary>
	/// Redo command for a context.
	/// </summary>
	public class RedoAction : ContextualAction, ContextSensitive
	{
		public RedoAction()
		{
		}

		/// <summary>
		/// The context is a drawing view; its undo manager redoes the last undone step.
		/// </summary>
		public void Invoke(object aContext)
		{
			((UndoAware)aContext).UndoManager.Redo();
		}
	}
}
