using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Utils;
using Meltetix.Undo;

namespace IxdeRia.Actions.Layers
{
	/// <summary>
	/// Deletes a layer from the drawing held by the context.
	/// </summary>
	public class DeleteLayerAction : ContextualAction, ContextSensitive
	{
		public DeleteLayerAction()
		{
		}

		public virtual void Invoke(object aContext)
		{
		}
	}
}
