/*
 * Sets the active layer's visibility to the value fixed at construction, whatever it was before,
 * as one undo step labelled "Layer Visibility" for both showing and hiding.
 */
using IxdeRia.Core;

namespace IxdeRia.Actions.Layers
{
	public class LayerVisibilityAction : AbstractLayerAction
	{
		private readonly bool visibility;

		public LayerVisibilityAction(bool aVisibility)
		{
			visibility = aVisibility;
		}

		/// <summary>
		/// Shows or hides the active layer.
		/// </summary>
		public override void Invoke(object aContext)
		{
			SetOnActiveLayer(aContext, "Layer Visibility", _ => _.Visible, (aLayer, aValue) => aLayer.Visible = aValue, _ => visibility);
		}
	}
}
