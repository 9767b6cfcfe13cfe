using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Figures;
using Meltetix.Undo;

namespace IxdeRia.Actions.Layers
{
	/// <summary>
	/// Moves the selected figures to the layer at a fixed index.
	/// </summary>
	public class MoveToLayerAction : ContextualAction, ContextSensitive
	{
		private readonly int index;

		public MoveToLayerAction(int aIndex)
		{
		}

		public virtual void Invoke(object aContext)
		{
		}

		/// <summary>
		/// The name is optional and defaults to null.
		/// </summary>
		public virtual void InvokeWithName(object aContext, string aName = null)
		{
		}
	}
}
