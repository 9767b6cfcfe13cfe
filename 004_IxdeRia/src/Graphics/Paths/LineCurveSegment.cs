using System;

namespace IxdeRia.Graphics.Paths
{
    /// <summary>
    /// A straight segment stored top end first. A segment of no length is order 0: it stands for
    /// a move to its point and starts a subpath.
    /// </summary>
    public class LineCurveSegment : CurveSegment
    {
        private readonly double x0;
        private readonly double y0;
        private readonly double x1;
        private readonly double y1;

        /// <summary>
        /// Takes the ends in drawing order and stores the upper one first, with the direction
        /// telling which way it was drawn.
        /// </summary>
        public LineCurveSegment(double x0, double y0, double x1, double y1)
            : this(y0 <= y1 ? x0 : x1, Math.Min(y0, y1), y0 <= y1 ? x1 : x0, Math.Max(y0, y1), y0 <= y1 ? INCREASING : DECREASING)
        {
        }

        /// <summary>
        /// (x0, y0) must be the upper end.
        /// </summary>
        public LineCurveSegment(double x0, double y0, double x1, double y1, int direction) : base(direction)
        {
            this.x0 = x0;
            this.y0 = y0;
            this.x1 = x1;
            this.y1 = y1;
        }

        public override int getOrder() { return x0 == x1 && y0 == y1 ? 0 : 1; }
        public override double getXTop() { return x0; }
        public override double getYTop() { return y0; }
        public override double getYBot() { return y1; }
        public override double getXMin() { return Math.Min(x0, x1); }
        public override double getXMax() { return Math.Max(x0, x1); }
        public override double getX0() { return direction == INCREASING ? x0 : x1; }
        public override double getY0() { return direction == INCREASING ? y0 : y1; }
        public override double getX1() { return direction == INCREASING ? x1 : x0; }
        public override double getY1() { return direction == INCREASING ? y1 : y0; }

        public override double XforY(double y)
        {
            if (x0 == x1 || y <= y0)
            {
                return x0;
            }
            if (y >= y1)
            {
                return x1;
            }
            return x0 + (y - y0) * (x1 - x0) / (y1 - y0);
        }

        public override double TforY(double y)
        {
            if (y <= y0)
            {
                return 0;
            }
            if (y >= y1)
            {
                return 1;
            }
            return (y - y0) / (y1 - y0);
        }

        public override double XforT(double t) { return x0 + t * (x1 - x0); }
        public override double YforT(double t) { return y0 + t * (y1 - y0); }
        public override double NextVertical(double t0, double t1) { return t1; }

        public override CurveSegment GetReversedCurve()
        {
            return new LineCurveSegment(x0, y0, x1, y1, -direction);
        }

        public override CurveSegment GetSubCurve(double ystart, double yend, int dir)
        {
            if (ystart == y0 && yend == y1)
            {
                return GetWithDirection(dir);
            }
            return new LineCurveSegment(XforY(ystart), ystart, XforY(yend), yend, dir);
        }

        /// <summary>
        /// A move gives its point; a line gives the end it was drawn to.
        /// </summary>
        public override int GetSegment(double[] coords)
        {
            if (getOrder() == 0)
            {
                coords[0] = x0;
                coords[1] = y0;
                return PathIterator.SEG_MOVETO;
            }
            coords[0] = getX1();
            coords[1] = getY1();
            return PathIterator.SEG_LINETO;
        }
    }
}
