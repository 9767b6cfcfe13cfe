/*
 * Tests a point against a path by first flattening it. Polylines walks the path iterator and turns
 * each subpath into a list of points, with every cubic curve replaced by eight straight pieces.
 * Contains then checks each piece's distance to the point and returns true as soon as one lies
 * within the tolerance, so an edge hit counts even for an unfilled path. Otherwise an even-odd
 * crossing count over all subpaths together decides whether the point is inside, so a subpath
 * lying within another acts as a hole.
 */
using System;
using System.Collections.Generic;
using IxdeRia.Graphics;
using IxdeRia.Graphics.Paths;

namespace IxdeRia.Figures
{
    /// <summary>
    /// Whether a point hits a path: near its outline, or (for a filled path) inside it. Curves are
    /// followed as short straight pieces.
    /// </summary>
    public static class PathHitTest
    {
        /// <summary>
        /// Eight pieces put the sampled points at t = 0.125, 0.25 … 1; more steps follow curves
        /// more closely at the cost of more work per test.
        /// </summary>
        private const int CURVE_STEPS = 8;

        public static bool Contains(EWPath aPath, EWImmutablePoint aPoint, float aTolerance, bool aFilled)
        {
            bool vInside = false;
            foreach (EWImmutablePoint[] vPolyline in Polylines(aPath))
            {
                for (int i = 1; i < vPolyline.Length; i++)
                {
                    EWImmutablePoint vA = vPolyline[i - 1], vB = vPolyline[i];
                    if (Distance(aPoint, vA, vB) <= aTolerance)
                    {
                        return true;
                    }
                }
                // This casts a ray towards +x: each edge that straddles the point's y and crosses
                // to its right flips vInside. Because j trails i, the closing edge from the last
                // point to the first is always included. The y test comes first and ensures the
                // two ys differ, so the division never divides by zero. Example: for the square
                // 0..10 and point (5, 5), only the right edge crosses, so the point is inside.
                for (int i = 0, j = vPolyline.Length - 1; i < vPolyline.Length; j = i++)
                {
                    EWImmutablePoint vA = vPolyline[i], vB = vPolyline[j];
                    if ((vA.y > aPoint.y) != (vB.y > aPoint.y) && aPoint.x < (vB.x - vA.x) * (aPoint.y - vA.y) / (vB.y - vA.y) + vA.x)
                    {
                        vInside = !vInside;
                    }
                }
            }
            // This is reached only when no piece was within the tolerance, so an unfilled path is
            // never hit here.
            return aFilled && vInside;
        }

        /// <summary>
        /// The subpaths as lists of points; a closed subpath ends where it began.
        /// </summary>
        private static List<EWImmutablePoint[]> Polylines(EWPath aPath)
        {
            List<EWImmutablePoint[]> vResult = new List<EWImmutablePoint[]>();
            List<EWImmutablePoint> vCurrent = new List<EWImmutablePoint>();
            float[] vCoords = new float[6];
            for (PathIterator vIterator = aPath.GetPathIterator(); !vIterator.IsDone; vIterator.Next())
            {
                switch (vIterator.GetCurrentSegment(vCoords))
                {
                    case PathIterator.SEG_MOVETO:
                        // A move starts a new subpath; the finished one is kept only if it has
                        // points.
                        if (vCurrent.Count > 0)
                        {
                            vResult.Add(vCurrent.ToArray());
                        }
                        vCurrent = new List<EWImmutablePoint> { new EWImmutablePoint(vCoords[0], vCoords[1]) };
                        break;
                    case PathIterator.SEG_LINETO:
                        vCurrent.Add(new EWImmutablePoint(vCoords[0], vCoords[1]));
                        break;
                    case PathIterator.SEG_CUBICTO:
                        EWImmutablePoint vFrom = vCurrent[vCurrent.Count - 1];
                        for (int i = 1; i <= CURVE_STEPS; i++)
                        {
                            // This is the cubic Bézier in Bernstein form, with P0 = vFrom and
                            // control points (c0, c1), (c2, c3) and end (c4, c5). The loop starts
                            // at t = 1/8 because the curve's start point is already in the list.
                            float t = i / (float)CURVE_STEPS, u = 1 - t;
                            vCurrent.Add(new EWImmutablePoint(
                                u * u * u * vFrom.x + 3 * u * u * t * vCoords[0] + 3 * u * t * t * vCoords[2] + t * t * t * vCoords[4],
                                u * u * u * vFrom.y + 3 * u * u * t * vCoords[1] + 3 * u * t * t * vCoords[3] + t * t * t * vCoords[5]));
                        }
                        break;
                    case PathIterator.SEG_CLOSE:
                        if (vCurrent.Count > 0)
                        {
                            // Repeating the first point brings the closing edge into the distance
                            // test; the crossing test closes the ring on its own.
                            vCurrent.Add(vCurrent[0]);
                        }
                        break;
                }
            }
            // Keeps the last subpath, which no later move pushed into the result.
            if (vCurrent.Count > 0)
            {
                vResult.Add(vCurrent.ToArray());
            }
            return vResult;
        }

        private static float Distance(EWImmutablePoint aPoint, EWImmutablePoint aA, EWImmutablePoint aB)
        {
            float vDx = aB.x - aA.x, vDy = aB.y - aA.y;
            float vLengthSquared = vDx * vDx + vDy * vDy;
            // Projects the point onto the segment and clamps t to 0..1 so the nearest point stays
            // on the segment; a zero-length segment uses its single point. Example: for segment
            // (0, 0)–(10, 0) and point (15, 3), t = 1.5 is clamped to 1 and the distance is √(25 +
            // 9) ≈ 5.83.
            float vT = vLengthSquared == 0 ? 0 : Math.Max(0, Math.Min(1, ((aPoint.x - aA.x) * vDx + (aPoint.y - aA.y) * vDy) / vLengthSquared));
            float vNearX = aA.x + vT * vDx - aPoint.x, vNearY = aA.y + vT * vDy - aPoint.y;
            return (float)Math.Sqrt(vNearX * vNearX + vNearY * vNearY);
        }
    }
}
