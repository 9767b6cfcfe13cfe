using Meltetix.Actions;
using IxdeRia.Core;
using Meltetix.Undo;

namespace IxdeRia.Actions.Layers
{
	/// <summary>
	/// Moves the current layer one place up in the layer order.
	/// </summary>
	public class MoveLayerUpAction : ContextualAction, ContextSensitive
	{
		public MoveLayerUpAction()
		{
		}

		public virtual void Invoke(object aContext)
		{
		}
	}
}
