using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Figures;
using Meltetix.Undo;

namespace IxdeRia.Actions.Layers
{
	/// <summary>
	/// Merges the current layer into the layer above it.
	/// </summary>
	public class MergeLayerUpAction : ContextualAction, ContextSensitive
	{
		public MergeLayerUpAction()
		{
		}

		/// <summary>
		/// The figures of the layer above are put on top of the current layer's, which stays the
		/// active one, so all draw as before; on the top layer nothing changes.
		/// </summary>
		public virtual void Invoke(object aContext)
		{
			AbstractLayerAction.Change(aContext, "Merge Layer Up", (aDrawing, aManager) => {
				int vIndex = aDrawing.ActiveLayer;
				if (vIndex < aDrawing.Layers.Count - 1)
				{
					AbstractLayerAction.MergeDown(aDrawing, aManager, vIndex + 1);
					aDrawing.ActiveLayer = vIndex;
				}
			});
		}
	}
}
