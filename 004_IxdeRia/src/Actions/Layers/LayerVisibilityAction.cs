using IxdeRia.Core;

namespace IxdeRia.Actions.Layers
{
	/// <summary>
	/// Shows or hides layers according to the fixed flag.
	/// </summary>
	public class LayerVisibilityAction : AbstractLayerAction
	{
		private readonly bool visibility;

		public override void Invoke(object aContext)
		{
		}
	}
}
