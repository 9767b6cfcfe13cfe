using System;
using Meltetix.Actions;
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

		public virtual void Invoke(object aContext)
		{
		}

		/// <summary>
		/// The name defaults to null when none is given.
		/// </summary>
		public void AddLayerImpl(DrawingView aDrawingView, string aName = null)
		{
		}
	}
}
