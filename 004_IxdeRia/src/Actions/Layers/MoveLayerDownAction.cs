using Meltetix.Actions;
using IxdeRia.Core;
using Meltetix.Undo;

namespace IxdeRia.Actions.Layers
{
	/// <summary>
	/// Moves the current layer one place down in the layer order.
	/// </summary>
	public class MoveLayerDownAction : ContextualAction, ContextSensitive
	{
		public MoveLayerDownAction()
		{
		}

		public virtual void Invoke(object aContext)
		{
		}
	}
}
