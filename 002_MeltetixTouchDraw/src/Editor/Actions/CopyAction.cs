using Meltetix.Actions;
using IxdeRia.Core;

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

		/// <summary>
		/// The context is a drawing view; the delegate puts the clip of its selection on the
		/// clipboard.
		/// </summary>
		public virtual void Invoke(object aContext)
		{
			createClip((DrawingView) aContext);
		}
	}
}
