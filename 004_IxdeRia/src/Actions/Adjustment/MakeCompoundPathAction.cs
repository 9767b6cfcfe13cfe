using System.Collections.Generic;
using IxdeRia.Actions.Arrangement;
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Util;
using Meltetix.Undo;

namespace IxdeRia.Actions.Adjustment
{
	/// <summary>
	/// Undoable action that joins the selected figures into one compound path.
	/// </summary>
	public class MakeCompoundPathAction : UndoAwareSelectionAction
	{
		public MakeCompoundPathAction()
		{
		}

		protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures)
		{
			// The outlines of the figures that have one become the subpaths of one path figure in the
			// style of the back-most of them. Locked figures are left out.
			List<Figure> vOld = new List<Figure>();
			EWPath vPath = new EWPath();
			foreach (Figure vFigure in FigureOrder.ByIndex(aSelectedFigures)) {
				EWPath vOutline = vFigure.LockedInDrawing ? null : PathFigures.PathOf(vFigure);
				if (vOutline != null) {
					PathFigures.Append(vPath, vOutline);
					vOld.Add(vFigure);
				}
			}
			if (vOld.Count > 0) {
				ReplaceFigures(aContext, vOld, new List<Figure> { PathFigures.NewFigure(vPath, vOld[0], vOld[0].Parent) });
			}
		}
	}
}
