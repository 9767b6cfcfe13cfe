using IxdeRia.Commands;
using IxdeRia.Core;
using IxdeRia.Extensions.Updates;

namespace IxdeRia.Actions.Layers
{
	/// <summary>
	/// Locks or unlocks layers according to the fixed flag.
	/// </summary>
	public class LayerLockingAction : AbstractLayerAction
	{
		private readonly bool locked;

		public override void Invoke(object aContext)
		{
		}
	}
}
