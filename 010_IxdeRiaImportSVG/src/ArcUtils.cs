using IxdeRia.Geometry;
using IxdeRia.Graphics;

namespace IxdeRia.Import.SVG
{
    /// <summary>
    /// Extension helpers that add SVG elliptical arc segments to an EWPath.
    /// </summary>
    public static class ArcUtils
    {
        /// <summary>
        /// LastPointX and LastPointY give the current pen position, because an SVG arc is defined
        /// from that point to (x, y).
        /// </summary>
        public static void SVGArcTo(this EWPath aTarget, float rx, float ry, float angle, bool largeArcFlag, bool sweepFlag,
                                                float x, float y, float LastPointX, float LastPointY)
        {
        }

        /// <summary>
        /// Angles and radii describe the arc directly, and the result is appended to aPath.
        /// </summary>
        public static void drawArc(float x, float y, float startAngle, float arc, float radius,
                               float yRadius, float xAxisRotation, EWPath aPath)
        {
        }
    }
}
