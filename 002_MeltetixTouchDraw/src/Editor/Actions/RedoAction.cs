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

		public void Invoke(object aContext)
		{
		}
	}
}
