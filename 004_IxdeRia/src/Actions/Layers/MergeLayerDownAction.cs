using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Figures;
using Meltetix.Undo;

namespace IxdeRia.Actions.Layers
{
	/// <summary>
	/// Merges the current layer into the layer below it.
	/// </summary>
	public class MergeLayerDownAction : ContextualAction, ContextSensitive
	{
		public MergeLayerDownAction()
		{
		}

		/// <summary>
		/// The layer below becomes the active one; on the bottom layer nothing changes.
		/// </summary>
		public virtual void Invoke(object aContext)
		{
			AbstractLayerAction.Change(aContext, "Merge Layer Down", (aDrawing, aManager) => {
				int vIndex = aDrawing.ActiveLayer;
				if (vIndex > 0)
				{
					AbstractLayerAction.MergeDown(aDrawing, aManager, vIndex);
					aDrawing.ActiveLayer = vIndex - 1;
				}
			});
		}
	}
}
