/*
 * Sets the active layer's lock to the value fixed at construction, whatever it was before, as one
 * undo step labelled "Lock Layer" for both locking and unlocking.
 */
using IxdeRia.Core;
using IxdeRia.Extensions.Updates;

namespace IxdeRia.Actions.Layers
{
	public class LayerLockingAction : AbstractLayerAction
	{
		private readonly bool locked;

		public LayerLockingAction(bool aLocked)
		{
			locked = aLocked;
		}

		/// <summary>
		/// Locks or unlocks the active layer.
		/// </summary>
		public override void Invoke(object aContext)
		{
			SetOnActiveLayer(aContext, "Lock Layer", _ => _.Locked, (aLayer, aValue) => aLayer.Locked = aValue, _ => locked);
		}
	}
}
