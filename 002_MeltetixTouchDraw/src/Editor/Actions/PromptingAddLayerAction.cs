using System;
using Meltetix.Actions;
using IxdeRia.Actions.Layers;
using IxdeRia.Core;
using Meltetix.Undo;

namespace Meltetix.TouchDraw.Editor.Actions
{
	public class PromptingAddLayerAction : ContextualAction, ContextSensitive
	{
		/// <summary>
		/// Callback invoked to ask the user for a layer name.
		/// </summary>
		readonly Action promptForLayerName;

		public PromptingAddLayerAction(Action aPromptForLayerName)
		{
			promptForLayerName = aPromptForLayerName;
		}

		/// <summary>
		/// Asks for the name; the prompt adds the layer through AddLayerImpl.
		/// </summary>
		public virtual void Invoke(object aContext)
		{
			promptForLayerName();
		}

		/// <summary>
		/// The name defaults to null when none is given, and the layer is then named by its number.
		/// The new layer is added on top and becomes the active one.
		/// </summary>
		public void AddLayerImpl(DrawingView aDrawingView, string aName = null)
		{
			AddLayerAction.AddLayer(aDrawingView, aName);
		}
	}
}
