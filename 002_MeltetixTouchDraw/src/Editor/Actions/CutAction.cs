using Meltetix.Actions;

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

		public void Invoke(object aContext)
		{
		}
	}
}
