/*
 * Merges the outlines of the selected figures into one ShapeArea by the operation given at
 * construction, and puts a single path figure in their place. Figures are visited in
 * FigureOrder.ByIndex order. ReplaceFigures then removes the ones used and selects the new figure,
 * inside the undo step Invoke opens.
 */
using System.Collections.Generic;
using IxdeRia.Actions.Arrangement;
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Graphics.Paths;

namespace IxdeRia.Actions.Adjustment {
    public class BooleanPathAction : UndoAwareSelectionAction {
        private readonly PathActionType type;

        public BooleanPathAction (PathActionType aType) {
            type = aType;
        }

        protected override void InvokeImpl(DrawingView drawingView, List<Figure> copyOfSelectedFigures) {
            // The outlines of the figures that have one are combined back to front, the result
            // replacing them in the style of the back-most. Locked figures are left out.
            List<Figure> vOld = new List<Figure>();
            ShapeArea vArea = null;
            foreach (Figure vFigure in FigureOrder.ByIndex(copyOfSelectedFigures)) {
                // A figure that PathOf gives null for is skipped and stays in the drawing.
                EWPath vOutline = vFigure.LockedInDrawing ? null : PathFigures.PathOf(vFigure);
                if (vOutline == null) {
                    continue;
                }
                ShapeArea vOperand = new ShapeArea(vOutline);
                // Any type other than Add, Subtract or Intersect falls through to XOr.
                if (vArea == null) {
                    vArea = vOperand;
                } else if (type == PathActionType.Add) {
                    vArea.Add(vOperand);
                } else if (type == PathActionType.Subtract) {
                    vArea.Subtract(vOperand);
                } else if (type == PathActionType.Intersect) {
                    vArea.Intersect(vOperand);
                } else {
                    vArea.XOr(vOperand);
                }
                vOld.Add(vFigure);
            }
            // With only one usable outline nothing is combined, and the drawing stays as it was.
            if (vOld.Count > 1) {
                ReplaceFigures(drawingView, vOld, new List<Figure> { PathFigures.NewFigure(new EWPath(vArea), vOld[0], vOld[0].Parent) });
            }
        }
    }
}
