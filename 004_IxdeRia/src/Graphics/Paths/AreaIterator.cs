using System.Collections.Generic;

namespace IxdeRia.Graphics.Paths
{
    /// <summary>
    /// Walks the curves of an area as path segments. Each move in the list starts a subpath; a
    /// curve that does not start where the one before it ended is joined to it with a line, and
    /// a subpath is closed before the next move and at the end.
    /// </summary>
    public class AreaIterator : PathIterator
    {
        private readonly List<CurveSegment> curves;
        private readonly EWAffineTransformDouble transform;
        private CurveSegment currentCurve;
        private int index;
        private CurveSegment previousCurve;

        /// <summary>
        /// The list is read as given, not copied; a null transform leaves the coordinates as they
        /// are.
        /// </summary>
        public AreaIterator(List<CurveSegment> curves, EWAffineTransform at)
        {
            this.curves = curves;
            transform = new EWAffineTransformDouble(at);
            if (curves.Count >= 1)
            {
                currentCurve = curves[0];
            }
        }

        public override int WindingRule { get { return WIND_NON_ZERO; } }

        public override bool IsDone { get { return previousCurve == null && currentCurve == null; } }

        /// <summary>
        /// While previousCurve is set, the current segment is the join (or close) between it and
        /// the current curve.
        /// </summary>
        public override void Next()
        {
            if (previousCurve != null)
            {
                previousCurve = null;
            }
            else
            {
                previousCurve = currentCurve;
                index++;
                if (index < curves.Count)
                {
                    currentCurve = curves[index];
                    if (currentCurve.getOrder() != 0 && previousCurve.getX1() == currentCurve.getX0()
                        && previousCurve.getY1() == currentCurve.getY0())
                    {
                        previousCurve = null;
                    }
                }
                else
                {
                    currentCurve = null;
                }
            }
        }

        public override int GetCurrentSegment(double[] coords)
        {
            int segtype;
            int numpoints;
            if (previousCurve != null)
            {
                if (currentCurve == null || currentCurve.getOrder() == 0)
                {
                    return SEG_CLOSE;
                }
                coords[0] = currentCurve.getX0();
                coords[1] = currentCurve.getY0();
                segtype = SEG_LINETO;
                numpoints = 1;
            }
            else
            {
                segtype = currentCurve.GetSegment(coords);
                numpoints = currentCurve.getOrder();
                if (numpoints == 0)
                {
                    numpoints = 1;
                }
            }
            transform.Transform(coords, numpoints);
            return segtype;
        }

        public override int GetCurrentSegment(float[] coords)
        {
            double[] vCoords = new double[6];
            int segtype = GetCurrentSegment(vCoords);
            for (int i = 0; i < 6; i++)
            {
                coords[i] = (float)vCoords[i];
            }
            return segtype;
        }
    }
}
