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
		/// </summary>
		public void Invoke(object aContext)
		{
			((UndoAware)aContext).UndoManager.Undo();
		}
	}
}
