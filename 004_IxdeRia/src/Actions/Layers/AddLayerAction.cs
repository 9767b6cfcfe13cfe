using Meltetix.Actions;
using IxdeRia.Core;
using Meltetix.Undo;

namespace IxdeRia.Actions.Layers
{
	/// <summary>
	/// Adds a layer to the drawing held by the context.
	/// </summary>
	public class AddLayerAction : ContextualAction, ContextSensitive
	{
		public AddLayerAction()
		{
		}

		public virtual void Invoke(object aContext)
		{
			AddLayer(aContext, null);
		}

		/// <summary>
		/// Adds a layer on top and makes it the active one. Without a name it is called "Layer"
		/// and its number.
		/// </summary>
		internal static void AddLayer(object aContext, string aName)
		{
			AbstractLayerAction.Change(aContext, "Add Layer", (aDrawing, aManager) => {
				aDrawing.AddLayer(aName ?? "Layer " + (aDrawing.Layers.Count + 1));
				aDrawing.ActiveLayer = aDrawing.Layers.Count - 1;
			});
		}
	}
}
