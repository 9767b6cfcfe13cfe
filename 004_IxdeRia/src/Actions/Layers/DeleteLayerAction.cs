using Meltetix.Actions;
using IxdeRia.Core;
using Meltetix.Undo;

namespace IxdeRia.Actions.Layers
{
	/// <summary>
	/// Deletes a layer from the drawing held by the context; the last layer stays.
	/// </summary>
	public class DeleteLayerAction : AbstractLayerAction
	{
		public DeleteLayerAction() : base(2)
		{
		}

		/// <summary>
		/// Deletes the active layer with its figures.
		/// </summary>
		public override void Invoke(object aContext)
		{
			AbstractLayerAction.Change(aContext, "Delete Layer", (aDrawing, aManager) => AbstractLayerAction.RemoveLayer(aDrawing, aManager, aDrawing.ActiveLayer));
		}
	}
}
