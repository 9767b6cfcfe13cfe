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

		public void Invoke(object aContext)
		{
		}
	}
}
