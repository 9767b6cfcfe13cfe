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

		public virtual void Invoke(object aContext)
		{
		}
	}
}
