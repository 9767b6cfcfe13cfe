using Meltetix.Actions;

namespace Meltetix.TouchDraw.Editor.Actions
{
	/// <summary>
	/// Copy command for a context, with an optional clip-creating delegate.
	/// </summary>
	public class CopyAction : ContextualAction, ContextSensitive
	{
		readonly CreateClip createClip;
		public CopyAction()
		{
		}

		public CopyAction(CreateClip aCreateClip)
		{
			createClip = aCreateClip;
		}

		public virtual void Invoke(object aContext)
		{
		}
	}
}
