/*
 * Turns any shape's outline into a list of curve segments. The Curves getter walks the shape's
 * path iterator and hands each segment to the matching CurveSegment insert method. While it walks,
 * it tracks two points: the start of the current subpath and the pen position. A line from the pen
 * back to the subpath start is inserted whenever a new subpath begins, and once more at the end,
 * so every subpath comes out closed.
 */
using System.Collections.Generic;

namespace IxdeRia.Graphics.Paths
{
    /// <summary>
    /// Anything with an outline that can be walked segment by segment.
    /// </summary>
    public abstract class Shape
    {
        public abstract PathIterator GetPathIterator();

        /// <summary>
        /// The outline as curves that run downwards only, each subpath closed with a line back to
        /// its start and opened with a move. Horizontal lines are left out.
        /// </summary>
        public virtual List<CurveSegment> Curves
        {
            get
            {
                List<CurveSegment> vCurves = new List<CurveSegment>();
                PathIterator vIterator = GetPathIterator();
                double[] vCoords = new double[6];
                // The move point is where the current subpath began, and the current point is the
                // pen position. Before the first move, both are the origin.
                double vMoveX = 0, vMoveY = 0, vCurX = 0, vCurY = 0;
                for (; !vIterator.IsDone; vIterator.Next())
                {
                    switch (vIterator.GetCurrentSegment(vCoords))
                    {
                        case PathIterator.SEG_MOVETO:
                            // Closes the previous subpath before the new one starts. On the first
                            // move this line runs from the origin to itself.
                            CurveSegment.InsertLine(vCurves, vCurX, vCurY, vMoveX, vMoveY);
                            vCurX = vMoveX = vCoords[0];
                            vCurY = vMoveY = vCoords[1];
                            CurveSegment.InsertMove(vCurves, vMoveX, vMoveY);
                            break;
                        case PathIterator.SEG_LINETO:
                            CurveSegment.InsertLine(vCurves, vCurX, vCurY, vCoords[0], vCoords[1]);
                            vCurX = vCoords[0];
                            vCurY = vCoords[1];
                            break;
                        case PathIterator.SEG_QUADTO:
                            // A quad uses coordinates 0–3: the control point, then the end point
                            // at 2 and 3. A cubic uses 0–5 and ends at 4 and 5.
                            CurveSegment.InsertQuad(vCurves, vCurX, vCurY, vCoords);
                            vCurX = vCoords[2];
                            vCurY = vCoords[3];
                            break;
                        case PathIterator.SEG_CUBICTO:
                            CurveSegment.InsertCubic(vCurves, vCurX, vCurY, vCoords);
                            vCurX = vCoords[4];
                            vCurY = vCoords[5];
                            break;
                        case PathIterator.SEG_CLOSE:
                            // After a close the pen sits back at the subpath start. A following
                            // move or the final insert then gives a line from a point to itself.
                            CurveSegment.InsertLine(vCurves, vCurX, vCurY, vMoveX, vMoveY);
                            vCurX = vMoveX;
                            vCurY = vMoveY;
                            break;
                    }
                }
                // Closes the last subpath, which has no following move to close it.
                CurveSegment.InsertLine(vCurves, vCurX, vCurY, vMoveX, vMoveY);
                return vCurves;
            }
        }
    }
}
