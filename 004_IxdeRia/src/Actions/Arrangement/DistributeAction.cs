/*
 * Spaces the unlocked selected figures evenly along one axis. DistributeComparator sorts them by
 * left or top edge, the room between the first figure's start and the last figure's end is shared
 * out, and each figure is moved to its slot with undo.
 */
using System.Collections.Generic;
using System.Linq;
using IxdeRia.Core;

namespace IxdeRia.Actions.Arrangement {
    public class DistributeAction : UndoAwareMoveOrResizeAction {
        private readonly DistributionType type;

        public DistributeAction(DistributionType aType) {
            type = aType;
        }

        protected override int ApplicableCount {
            get { return -3; }
        }

        /// <summary>
        /// The first and the last figure along the axis stay; those between are moved so that the
        /// gaps between neighbours are equal. Locked figures stay and take no part.
        /// </summary>
        protected override void InvokeImpl(DrawingView aDrawingView, List<Figure> aSelectedFigures) {
            List<Figure> vFigures = Unlocked(aSelectedFigures);
            // GetEnabled counts locked figures toward three, so fewer unlocked ones stop here.
            if (vFigures.Count < 3) {
                return;
            }
            vFigures.Sort(new DistributeComparator(type));
            bool vHorizontal = type == DistributionType.Horizontal;
            float vStart = vHorizontal ? vFigures[0].Bounds.x : vFigures[0].Bounds.y;
            Figure vLast = vFigures[vFigures.Count - 1];
            float vEnd = vHorizontal ? vLast.Bounds.getMaxX() : vLast.Bounds.getMaxY();
            // Lefts 0, 30 and 90 with widths 10, 20 and 10 give (100 - 0 - 40) / 2 = 30, so the
            // middle figure moves to 40 and the outer two stay.
            float vGap = (vEnd - vStart - vFigures.Sum(_ => vHorizontal ? _.Width : _.Height)) / (vFigures.Count - 1);
            float vPosition = vStart;
            foreach (Figure vFigure in vFigures) {
                float vOffset = vPosition - (vHorizontal ? vFigure.Bounds.x : vFigure.Bounds.y);
                MoveWithUndo(vFigure, vHorizontal ? vOffset : 0, vHorizontal ? 0 : vOffset);
                vPosition += (vHorizontal ? vFigure.Width : vFigure.Height) + vGap;
            }
            MovedOrResized();
        }
    }
}
