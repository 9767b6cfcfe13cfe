using System;
using IxdeRia.Graphics;

namespace IxdeRia.Core.ExtensionMethods
{
    /// <summary>
    /// A closed shape seen through the points that are snapped and connected to: its centre, its
    /// corners (clockwise from the top-left) and the middles of its edges (top, right, bottom,
    /// left).
    /// </summary>
    public interface IShape
    {
        EWImmutablePoint Center { get; }

        EWImmutablePoint[] CornerPoints { get; }

        EWImmutablePoint[] EdgePoints { get; }
    }

    public static class ShapeExtensions
    {
        public static EWImmutablePoint[] CornerPointsOf(EWRectangle aBounds)
        {
            float vRight = aBounds.x + aBounds.width, vBottom = aBounds.y + aBounds.height;
            return new[] { new EWImmutablePoint(aBounds.x, aBounds.y), new EWImmutablePoint(vRight, aBounds.y), new EWImmutablePoint(vRight, vBottom), new EWImmutablePoint(aBounds.x, vBottom) };
        }

        public static EWImmutablePoint[] EdgePointsOf(EWRectangle aBounds)
        {
            float vCenterX = aBounds.x + aBounds.width / 2f, vCenterY = aBounds.y + aBounds.height / 2f;
            return new[] { new EWImmutablePoint(vCenterX, aBounds.y), new EWImmutablePoint(aBounds.x + aBounds.width, vCenterY), new EWImmutablePoint(vCenterX, aBounds.y + aBounds.height), new EWImmutablePoint(aBounds.x, vCenterY) };
        }

        public static float GetDistanceBetweenPoints(this EWImmutablePoint aPoint, EWImmutablePoint aOther)
        {
            float vDx = aOther.x - aPoint.x, vDy = aOther.y - aPoint.y;
            return (float)Math.Sqrt(vDx * vDx + vDy * vDy);
        }

        /// <summary>
        /// Whether aPoint lies inside the figure's bounds, or on their edge when aInclusive.
        /// </summary>
        public static bool BoundsContainPoint(this Figure aFigure, EWImmutablePoint aPoint, bool aInclusive)
        {
            EWRectangle vBounds = aFigure.Bounds;
            float vRight = vBounds.x + vBounds.width, vBottom = vBounds.y + vBounds.height;
            return aInclusive
                ? aPoint.x >= vBounds.x && aPoint.x <= vRight && aPoint.y >= vBounds.y && aPoint.y <= vBottom
                : aPoint.x > vBounds.x && aPoint.x < vRight && aPoint.y > vBounds.y && aPoint.y < vBottom;
        }
    }

    /// <summary>
    /// Rectangle and path helpers for drawing placeholders.
    /// </summary>
    public static class RectangleDrawingExtensions
    {
        /// <summary>
        /// A copy of the rectangle shrunk by aInset on every side.
        /// </summary>
        public static EWRectangle InsetCopy(this EWRectangle aRectangle, float aInset)
        {
            return new EWRectangle(aRectangle.x + aInset, aRectangle.y + aInset, aRectangle.width - 2 * aInset, aRectangle.height - 2 * aInset);
        }

        /// <summary>
        /// The outline of the rectangle, with corners rounded by aRadius when it is above 0.
        /// </summary>
        public static EWPath MiterPathRounded(this EWRectangle aRectangle, float aRadius)
        {
            EWPath vPath = new EWPath();
            float r = Math.Max(0, Math.Min(aRadius, Math.Min(aRectangle.width, aRectangle.height) / 2));
            float vLeft = aRectangle.x, vTop = aRectangle.y, vRight = aRectangle.x + aRectangle.width, vBottom = aRectangle.y + aRectangle.height;
            // 0.55 times the radius puts the control points where a cubic best follows a quarter circle.
            float k = 0.55f * r;
            vPath.MoveTo(vLeft + r, vTop);
            vPath.LineTo(vRight - r, vTop);
            vPath.CurveTo(vRight - r + k, vTop, vRight, vTop + r - k, vRight, vTop + r);
            vPath.LineTo(vRight, vBottom - r);
            vPath.CurveTo(vRight, vBottom - r + k, vRight - r + k, vBottom, vRight - r, vBottom);
            vPath.LineTo(vLeft + r, vBottom);
            vPath.CurveTo(vLeft + r - k, vBottom, vLeft, vBottom - r + k, vLeft, vBottom - r);
            vPath.LineTo(vLeft, vTop + r);
            vPath.CurveTo(vLeft, vTop + r - k, vLeft + r - k, vTop, vLeft + r, vTop);
            vPath.Close();
            return vPath;
        }

        /// <summary>
        /// Fills and strokes the (rounded) rectangle with the canvas's current settings.
        /// </summary>
        public static void FillDraw(this EWRectangle aRectangle, EWCanvas aCanvas, float aRadius)
        {
            EWPath vPath = aRectangle.MiterPathRounded(aRadius);
            aCanvas.FillPath(vPath);
            aCanvas.DrawPath(vPath);
        }

        public static void Stroke(this EWPath aPath, EWCanvas aCanvas)
        {
            aCanvas.DrawPath(aPath);
        }

        /// <summary>
        /// Strokes the path dashed: aDashes gives the lengths of the dashes and gaps in turn.
        /// </summary>
        public static void DashedStroke(this EWPath aPath, EWCanvas aCanvas, int[] aDashes)
        {
            aCanvas.SaveState();
            aCanvas.SetStrokeDashPattern(Array.ConvertAll(aDashes, _ => (float)_), aCanvas.StrokeSize);
            aCanvas.DrawPath(aPath);
            aCanvas.RestoreState();
        }
    }

    /// <summary>
    /// Finds the points on a shape's edges closest to a point.
    /// </summary>
    public static class EdgePointFinder
    {
        /// <summary>
        /// For each edge whose span holds aPoint, calls aAction with the edge's number and the
        /// point on it nearest aPoint; returns the first non-null result.
        /// </summary>
        public static EWImmutablePoint ForEachContainedEdgePoint(IShape aShape, EWImmutablePoint aPoint, Func<int, EWImmutablePoint, EWImmutablePoint> aAction)
        {
            EWImmutablePoint[] vCorners = aShape.CornerPoints;
            for (int i = 0; i < vCorners.Length; i++)
            {
                EWImmutablePoint vFrom = vCorners[i], vTo = vCorners[(i + 1) % vCorners.Length];
                EWImmutablePoint vEdgePoint = null;
                if (vFrom.y == vTo.y && aPoint.x >= Math.Min(vFrom.x, vTo.x) && aPoint.x <= Math.Max(vFrom.x, vTo.x))
                {
                    vEdgePoint = new EWImmutablePoint(aPoint.x, vFrom.y);
                }
                else if (vFrom.x == vTo.x && aPoint.y >= Math.Min(vFrom.y, vTo.y) && aPoint.y <= Math.Max(vFrom.y, vTo.y))
                {
                    vEdgePoint = new EWImmutablePoint(vFrom.x, aPoint.y);
                }
                if (vEdgePoint != null)
                {
                    EWImmutablePoint vResult = aAction(i, vEdgePoint);
                    if (vResult != null)
                    {
                        return vResult;
                    }
                }
            }
            return null;
        }
    }
}
