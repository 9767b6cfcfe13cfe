using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Figures;
using Meltetix.Undo;

namespace IxdeRia.Actions.Layers
{
	/// <summary>
	/// Merges every layer of the drawing into one.
	/// </summary>
	public class MergeAllLayers : ContextualAction, ContextSensitive
	{
		public MergeAllLayers()
		{
		}

		/// <summary>
		/// The figures of every layer end on the bottom layer, in their drawing order, and the
		/// bottom layer becomes the active one.
		/// </summary>
		public virtual void Invoke(object aContext)
		{
			AbstractLayerAction.Change(aContext, "Merge All Layers", (aDrawing, aManager) => {
				for (int i = aDrawing.Layers.Count - 1; i > 0; i--)
				{
					AbstractLayerAction.MergeDown(aDrawing, aManager, i);
				}
				aDrawing.ActiveLayer = 0;
			});
		}
	}
}
