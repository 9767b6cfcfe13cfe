/*
 * Resets the fill layout of every selected Filled figure, locked or not, to angle 0 with null
 * start and end points. Each figure gets an undo that restores its three old values and a redo
 * that resets them.
 */
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Fill {
    public class ResetFillAction : UndoAwareSelectionAction {

        public ResetFillAction() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
            aSelectedFigures.ForEach(HandleFigure);
        }

        /// <summary>
        /// Lays a filled figure's paint out anew: no angle and no start or end point of its own.
        /// </summary>
        private void HandleFigure(Figure vFigure) {
            Filled vFilled = vFigure as Filled;
            if (vFilled != null) {
                float vAngle = vFilled.FillAngle;
                EWImmutablePoint vStart = vFilled.FillStartPoint;
                EWImmutablePoint vEnd = vFilled.FillEndPoint;
                System.Action<float, EWImmutablePoint, EWImmutablePoint> vSet = (aAngle, aStart, aEnd) => {
                    vFilled.SetFillAngle(aAngle);
                    vFilled.SetFillStartPoint(aStart);
                    vFilled.SetFillEndPoint(aEnd);
                };
                // The old values are read into locals first, so the undo restores what the figure
                // had, not what vSet wrote.
                AddUndoRedo(() => vSet(vAngle, vStart, vEnd), () => vSet(0, null, null));
                vSet(0, null, null);
            }
        }
    }
}
