using System.Collections.Generic;
using IxdeRia.Core;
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
			// The last subpath of each path figure; locked figures are left as they are.
			foreach (Figure vFigure in aSelectedFigures) {
				PathFigure vPathFigure = vFigure as PathFigure;
				if (vPathFigure != null && !vFigure.LockedInDrawing) {
					RegisterUndos(vFigure);
					vPathFigure.SetPath(vPathFigure.Path.Modify(_ => _.Closed = false), false);
				}
			}
		}
	}
}
