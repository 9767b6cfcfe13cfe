using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Extensions.Optimizing;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment
{
	/// <summary>
	/// Undoable selection action that opens the paths of the selected figures.
	/// </summary>
	public class OpenPathAction : UndoAwareSelectionAction
	{
		public OpenPathAction()
		{
		}

		protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures)
		{
		}
	}
}
