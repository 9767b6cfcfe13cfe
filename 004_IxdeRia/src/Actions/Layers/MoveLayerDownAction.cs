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

		/// <summary>
		/// The layer stays the active one; at the end of the order nothing changes.
		/// </summary>
		public virtual void Invoke(object aContext)
		{
			AbstractLayerAction.Change(aContext, "Move Layer Down", (aDrawing, aManager) => {
				int vIndex = aDrawing.ActiveLayer;
				if (vIndex > 0)
				{
					aDrawing.MoveLayer(vIndex, vIndex - 1);
					aDrawing.ActiveLayer = vIndex - 1;
				}
			});
		}
	}
}
