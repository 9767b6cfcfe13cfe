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

		public virtual void Invoke(object aContext)
		{
		}
	}
}
