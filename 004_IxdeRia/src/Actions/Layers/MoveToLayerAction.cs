using System.Collections.Generic;
using System.Linq;
using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Figures;
using Meltetix.Undo;

namespace IxdeRia.Actions.Layers
{
	/// <summary>
	/// Moves the selected figures to the layer at a fixed index.
	/// </summary>
	public class MoveToLayerAction : ContextualAction, ContextSensitive
	{
		private readonly int index;

		public MoveToLayerAction(int aIndex)
		{
			index = aIndex;
		}

		public virtual void Invoke(object aContext)
		{
			InvokeWithName(aContext);
		}

		/// <summary>
		/// The name is optional and defaults to null. Given, the selected figures go to the layer
		/// of that name, else to the layer at the index; they keep their order.
		/// </summary>
		public virtual void InvokeWithName(object aContext, string aName = null)
		{
			List<Figure> vFigures = AbstractLayerAction.ViewOf(aContext).SelectedFigures.ToList();
			AbstractLayerAction.Change(aContext, "Move to Layer", (aDrawing, aManager) => {
				IList<Layer> vLayers = aDrawing.Layers;
				Layer vTarget = aName != null ? vLayers.FirstOrDefault(_ => _.Name == aName) : vLayers[index];
				foreach (Figure vFigure in vLayers.SelectMany(_ => _.Figures).Where(vFigures.Contains).ToList())
				{
					if (vTarget != null && vFigure.Parent != vTarget)
					{
						((Layer) vFigure.Parent).Remove(vFigure);
						vTarget.AddFigure(vFigure);
					}
				}
			});
		}
	}
}
