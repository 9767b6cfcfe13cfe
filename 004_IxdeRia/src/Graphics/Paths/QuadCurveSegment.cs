namespace IxdeRia.Graphics.Paths
{
    /// <summary>
    /// Quadratic curves go into the curve lists as the cubic curves that trace them.
    /// </summary>
    public static class QuadCurveSegment
    {
        /// <summary>
        /// The cubic with control points two thirds of the way from each end to (cx, cy).
        /// </summary>
        public static void addInstance(System.Collections.Generic.List<CurveSegment> curves, double x0, double y0, double cx, double cy,
                                       double x1, double y1, int direction)
        {
            CubicCurveSegment.addInstance(curves, x0, y0, x0 + 2 * (cx - x0) / 3, y0 + 2 * (cy - y0) / 3,
                                          x1 + 2 * (cx - x1) / 3, y1 + 2 * (cy - y1) / 3, x1, y1, direction);
        }
    }
}
