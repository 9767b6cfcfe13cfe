using System;
using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Figures;
using Meltetix.Undo;

namespace IxdeRia.Actions.Layers
{
	/// <summary>
	/// Base for layer actions that need a minimum number of layers to apply. The default is 1.
	/// The layer actions take a drawing view, or a drawing window, as their context and act on the
	/// active layer of its drawing; each registers one undo step.
	/// </summary>
	public abstract class AbstractLayerAction : ContextualAction, ContextSensitive
	{
		private int numberOfLayersToBeApplicable;

		protected AbstractLayerAction(int aNumberOfLayersToBeApplicable = 1)
		{
			numberOfLayersToBeApplicable = aNumberOfLayersToBeApplicable;
		}

		public bool GetEnabled(object aContext)
		{
			return DrawingOf(aContext).Layers.Count >= numberOfLayersToBeApplicable;
		}

		public virtual void Invoke(object aContext)
		{
		}

		internal static DrawingView ViewOf(object aContext)
		{
			return aContext as DrawingView ?? ((DrawingWindow) aContext).GetView();
		}

		internal static LayeredDrawingFigure DrawingOf(object aContext)
		{
			return (LayeredDrawingFigure) ViewOf(aContext).Drawing;
		}

		/// <summary>
		/// Runs aChange on the drawing as one undo step. The layers and figures register their own
		/// undo; the active layer is put back here.
		/// </summary>
		internal static void Change(object aContext, string aLabel, Action<LayeredDrawingFigure, UndoManager> aChange)
		{
			DrawingView vView = ViewOf(aContext);
			LayeredDrawingFigure vDrawing = (LayeredDrawingFigure) vView.Drawing;
			UndoManager vManager = UndoAwareSelectionAction.UndoManagerOf(vView);
			UndoAwareSelectionAction.InOneStep(vView, () => {
				int vOld = vDrawing.ActiveLayer;
				int vNew = vOld;
				vManager.AddUndoRedo(aLabel, () => { vNew = vDrawing.ActiveLayer; vDrawing.ActiveLayer = vOld; }, () => vDrawing.ActiveLayer = vNew);
				aChange(vDrawing, vManager);
			});
		}

		/// <summary>
		/// Sets a flag of the active layer to what aNewValue makes of it, with undo.
		/// </summary>
		internal static void SetOnActiveLayer(object aContext, string aLabel, Func<Layer, bool> aGetter, Action<Layer, bool> aSetter, Func<bool, bool> aNewValue)
		{
			Change(aContext, aLabel, (aDrawing, aManager) => {
				Layer vLayer = aDrawing.Layers[aDrawing.ActiveLayer];
				bool vOld = aGetter(vLayer);
				bool vNew = aNewValue(vOld);
				aManager.AddUndoRedo(aLabel, () => aSetter(vLayer, vOld), () => aSetter(vLayer, vNew));
				aSetter(vLayer, vNew);
			});
		}

		/// <summary>
		/// Removes the layer at aIndex. Its undo puts the layer back on top, and the step registered
		/// here, run after that, moves it back to aIndex.
		/// </summary>
		internal static void RemoveLayer(LayeredDrawingFigure aDrawing, UndoManager aManager, int aIndex)
		{
			aManager.RegisterUndo(aDrawing, _ => _.MoveLayer(_.Layers.Count - 1, aIndex));
			aDrawing.RemoveLayer(aIndex);
		}

		/// <summary>
		/// Puts the figures of the layer at aIndex on top of those of the layer below it, and
		/// removes the emptied layer.
		/// </summary>
		internal static void MergeDown(LayeredDrawingFigure aDrawing, UndoManager aManager, int aIndex)
		{
			Layer vFrom = aDrawing.Layers[aIndex];
			Layer vTo = aDrawing.Layers[aIndex - 1];
			Figure[] vFigures = vFrom.Figures.ToArray();
			// Taken out front first, so that undo puts them back in their order.
			for (int i = vFigures.Length - 1; i >= 0; i--)
			{
				vFrom.Remove(vFigures[i]);
			}
			Array.ForEach(vFigures, vTo.AddFigure);
			RemoveLayer(aDrawing, aManager, aIndex);
		}
	}
}
