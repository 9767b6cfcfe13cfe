using Meltetix.Actions;
using IxdeRia.Core;
using Meltetix.Undo;

namespace IxdeRia.Actions.Layers
{
	/// <summary>
	/// Base for layer actions that need a minimum number of layers to apply. The default is 1.
	/// </summary>
	public abstract class AbstractLayerAction : ContextualAction, ContextSensitive
	{
		private int numberOfLayersToBeApplicable;

		protected AbstractLayerAction(int aNumberOfLayersToBeApplicable = 1)
		{
		}

		public virtual void Invoke(object aContext)
		{
		}
	}
}
