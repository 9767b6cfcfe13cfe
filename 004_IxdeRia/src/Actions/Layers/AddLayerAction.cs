using Meltetix.Actions;
using IxdeRia.Core;
using Meltetix.Undo;

namespace IxdeRia.Actions.Layers
{
	/// <summary>
	/// Adds a layer to the drawing held by the context.
	/// </summary>
	public class AddLayerAction : ContextualAction, ContextSensitive
	{
		public AddLayerAction()
		{
		}

		public virtual void Invoke(object aContext)
		{
		}
	}
}
