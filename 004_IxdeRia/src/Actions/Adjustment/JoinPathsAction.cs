/*
 * Merges the selected path figures into the first path among them, as one undoable step, and
 * leaves that path as the only selected figure.
 */
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Undo.Changes;

namespace IxdeRia.Actions.Adjustment {
    public class JoinPathsAction : UndoAwareSelectionAction {
		public JoinPathsAction() {
			this.UndoActionName = "Join Paths";
		}

        /// <summary>
        /// Walks aSelectedFigures in order. The first PathFigure becomes the target, and each later
        /// PathFigure has its path appended to the target's and is queued for removal. Figures that
        /// are not paths are skipped. For example, selecting a rectangle, path A and path B in that
        /// order leaves A holding A then B, with B removed and the rectangle untouched.
        /// </summary>
        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
			List<Figure> vPolysToRemove = new List<Figure>();
			PathFigure vTargetPath = null;
			foreach (Figure vFigure in aSelectedFigures) {
				if (vPolysToRemove.IndexOf(vFigure) == -1) {
					PathFigure vPathFigure = vFigure as PathFigure;
					if (vPathFigure != null) {
						if (vTargetPath == null) {
							vTargetPath = vPathFigure;
							// The target's undo is registered before any path is appended to it.
							this.RegisterUndos(vTargetPath);
						}
						else {
							vTargetPath.SetPath(vTargetPath.Path.Modify(_ => PathFigures.Append(_, vPathFigure.Path)), false);
							vPolysToRemove.Add(vPathFigure);
						}
					}
				}
			}
			
			// Undo for the view is registered before figures are removed and the selection
			// changes. With no path in the selection, nothing is removed and the selection stays
			// as it was.
			this.RegisterUndos(aContext);
			if (vTargetPath != null) {
				aContext.Drawing.RemoveAll(vPolysToRemove);
				aContext.ClearSelection();
				aContext.AddSelection(vTargetPath);
			}
		}
	}
}
