using Meltetix.Actions;
using IxdeRia.Core;
using Meltetix.Undo;

namespace IxdeRia.Actions.Layers
{
	/// <summary>
	/// Deletes a layer from the drawing held by the context.
	/// </summary>
	public class DeleteLayerAction : ContextualAction, ContextSensitive
	{
		public DeleteLayerAction()
		{
		}

		/// <summary>
		/// Deletes the active layer with its figures.
		/// </summary>
		public virtual void Invoke(object aContext)
		{
			AbstractLayerAction.Change(aContext, "Delete Layer", (aDrawing, aManager) => AbstractLayerAction.RemoveLayer(aDrawing, aManager, aDrawing.ActiveLayer));
		}
	}
}
