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

		public virtual void Invoke(object aContext)
		{
		}
	}
}
