/*
 * Smooths each selected, unlocked path figure. Fit walks the path and collects the end point of
 * every segment, one list per subpath, and AddCurves joins each list with cubic curves through
 * those points. The old path is registered for undo before SetPath swaps in the result.
 */
using System;
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Graphics.Paths;

namespace IxdeRia.Actions.Adjustment {
    /// <summary>
    /// Replaces the segments of each selected path by a smooth curve through the same points.
    /// Locked figures are left as they are.
    /// </summary>
    public class FitCurve : UndoAwareSelectionAction {
        public FitCurve() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
            foreach (Figure vFigure in aSelectedFigures) {
                PathFigure vPathFigure = vFigure as PathFigure;
                if (vPathFigure != null && !vFigure.LockedInDrawing) {
                    RegisterUndos(vFigure);
                    vPathFigure.SetPath(Fit(vPathFigure.Path), false);
                }
            }
        }

        /// <summary>
        /// Each subpath becomes cubic curves through its points, the tangent at a point parallel
        /// to the line between its neighbours.
        /// </summary>
        private static EWPath Fit(EWPath aPath) {
            EWPath vResult = new EWPath();
            float[] vCoords = new float[6];
            List<EWPoint> vPoints = new List<EWPoint>();
            bool vClosed = false;
            for (PathIterator vIterator = aPath.GetPathIterator(); ; vIterator.Next()) {
                // Once the iterator is done it counts as one more move, so the last subpath is
                // flushed by the same branch; an empty path returns an empty result.
                int vType = vIterator.IsDone ? PathIterator.SEG_MOVETO : vIterator.GetCurrentSegment(vCoords);
                if (vType == PathIterator.SEG_MOVETO && vPoints.Count > 0) {
                    AddCurves(vResult, vPoints, vClosed);
                    vPoints.Clear();
                    vClosed = false;
                }
                if (vIterator.IsDone) {
                    return vResult;
                }
                // Only end points are kept: index 4 for a cubic, 2 for a quadratic, 0 for a move
                // or line.
                int vEnd = vType == PathIterator.SEG_CUBICTO ? 4 : vType == PathIterator.SEG_QUADTO ? 2 : 0;
                if (vType == PathIterator.SEG_CLOSE) {
                    vClosed = true;
                } else {
                    vPoints.Add(new EWPoint(vCoords[vEnd], vCoords[vEnd + 1]));
                }
            }
        }

        private static void AddCurves(EWPath aPath, List<EWPoint> aPoints, bool aClosed) {
            int vCount = aPoints.Count;
            // Out-of-range indexes wrap on a closed subpath and clamp on an open one: with 4
            // points, index -1 is point 3 when closed and point 0 when open.
            Func<int, EWPoint> vAt = i => aPoints[aClosed ? (i + vCount) % vCount : Math.Max(0, Math.Min(vCount - 1, i))];
            aPath.MoveTo(aPoints[0].x, aPoints[0].y);
            for (int i = 0; i < (aClosed ? vCount : vCount - 1); i++) {
                EWPoint vP0 = vAt(i - 1), vP1 = vAt(i), vP2 = vAt(i + 1), vP3 = vAt(i + 2);
                // Each control lies a sixth of the neighbour-to-neighbour vector from its end: for
                // open points (0,0), (10,0), (20,10), the first curve's controls are (1.67, 0) and
                // (6.67, -1.67).
                aPath.CurveTo(vP1.x + (vP2.x - vP0.x) / 6, vP1.y + (vP2.y - vP0.y) / 6,
                              vP2.x - (vP3.x - vP1.x) / 6, vP2.y - (vP3.y - vP1.y) / 6,
                              vP2.x, vP2.y);
            }
            if (aClosed) {
                aPath.Close();
            }
        }
    }
}
