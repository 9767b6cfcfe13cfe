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

		/// <summary>
		/// The layer stays the active one; at the end of the order nothing changes.
		/// </summary>
		public virtual void Invoke(object aContext)
		{
			AbstractLayerAction.Change(aContext, "Move Layer Up", (aDrawing, aManager) => {
				int vIndex = aDrawing.ActiveLayer;
				if (vIndex < aDrawing.Layers.Count - 1)
				{
					aDrawing.MoveLayer(vIndex, vIndex + 1);
					aDrawing.ActiveLayer = vIndex + 1;
				}
			});
		}
	}
}
