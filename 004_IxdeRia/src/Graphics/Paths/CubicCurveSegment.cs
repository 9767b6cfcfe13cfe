using System;
using System.Collections.Generic;
using System.Linq;

namespace IxdeRia.Graphics.Paths
{
    public partial class CubicCurveSegment : CurveSegment
    {
        private readonly double cx0;
        private readonly double cx1;
        private readonly double cy0;
        private readonly double cy1;
        private readonly double x0;
        private readonly double x1;
        private readonly double xcoeff0;
        private readonly double xcoeff1;
        private readonly double xcoeff2;
        private readonly double xcoeff3;
        private readonly double xmax;
        private readonly double xmin;
        private readonly double y0;
        private readonly double y1;
        private readonly double ycoeff0;
        private readonly double ycoeff1;
        private readonly double ycoeff2;
        private readonly double ycoeff3;
        private double TforY1 = -1.0D;
        private double TforY2;
        private double TforY3;
        private double YforT1 = -1;
        private double YforT2;
        private double YforT3;

        /// <summary>
        /// The parameter values at the start and at the end of a curve.
        /// </summary>
        private const int TMIN_HOLDER_0 = 0;
        private const int TMIN_HOLDER_1 = 1;

        /// <summary>
        /// Takes the points in drawing order and stores the curve top end first, with the
        /// direction telling which way it was drawn. The curve must run only one way in y.
        /// </summary>
        public CubicCurveSegment(double x0, double y0, double cx0, double cy0, double cx1, double cy1, double x1, double y1)
            : this(y0 <= y1 ? new[] {x0, y0, cx0, cy0, cx1, cy1, x1, y1} : new[] {x1, y1, cx1, cy1, cx0, cy0, x0, y0},
                   y0 <= y1 ? INCREASING : DECREASING)
        {
        }

        /// <summary>
        /// c holds the start, both control points and the end, the start being the upper end.
        /// </summary>
        public CubicCurveSegment(double[] c, int direction) : base(direction)
        {
            x0 = c[0];
            y0 = c[1];
            cx0 = c[2];
            cy0 = c[3];
            cx1 = c[4];
            cy1 = c[5];
            x1 = c[6];
            y1 = c[7];
            xcoeff0 = x0;
            xcoeff1 = 3 * (cx0 - x0);
            xcoeff2 = 3 * (cx1 - 2 * cx0 + x0);
            xcoeff3 = x1 - 3 * cx1 + 3 * cx0 - x0;
            ycoeff0 = y0;
            ycoeff1 = 3 * (cy0 - y0);
            ycoeff2 = 3 * (cy1 - 2 * cy0 + y0);
            ycoeff3 = y1 - 3 * cy1 + 3 * cy0 - y0;
            xmin = Math.Min(x0, x1);
            xmax = Math.Max(x0, x1);
            double[] vRoots = new double[2];
            int vCount = EquationSolver.solveCubic(x0, cx0, cx1, x1, vRoots, 1);
            for (int i = 0; i < vCount; i++)
            {
                xmin = Math.Min(xmin, XforT(vRoots[i]));
                xmax = Math.Max(xmax, XforT(vRoots[i]));
            }
        }

        private static int CalcRoots(double p0, double p1, double p2, double p3, double[] roots, double maxT)
        {
            return EquationSolver.solveCubic(p0, p1, p2, p3, roots, maxT);
        }

        public override int getOrder() { return 3; }
        public override double getXTop() { return x0; }
        public override double getYTop() { return y0; }
        public override double getYBot() { return y1; }
        public override double getXMin() { return xmin; }
        public override double getXMax() { return xmax; }
        public override double getX0() { return direction == INCREASING ? x0 : x1; }
        public override double getY0() { return direction == INCREASING ? y0 : y1; }
        public override double getX1() { return direction == INCREASING ? x1 : x0; }
        public override double getY1() { return direction == INCREASING ? y1 : y0; }

        public override double XforT(double t)
        {
            return ((xcoeff3 * t + xcoeff2) * t + xcoeff1) * t + xcoeff0;
        }

        public override double YforT(double t)
        {
            return ((ycoeff3 * t + ycoeff2) * t + ycoeff1) * t + ycoeff0;
        }

        /// <summary>
        /// The curve runs downwards only, so the parameter is found by halving the interval.
        /// </summary>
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
            double vLow = 0, vHigh = 1;
            for (int i = 0; i < 64 && vLow < vHigh; i++)
            {
                double vMid = (vLow + vHigh) / 2;
                if (YforT(vMid) < y)
                {
                    vLow = vMid;
                }
                else
                {
                    vHigh = vMid;
                }
            }
            return (vLow + vHigh) / 2;
        }

        public override double XforY(double y)
        {
            if (y <= y0)
            {
                return x0;
            }
            if (y >= y1)
            {
                return x1;
            }
            return XforT(TforY(y));
        }

        /// <summary>
        /// The first parameter after t0 where the curve turns in x, or t1 if it does not before.
        /// </summary>
        public override double NextVertical(double t0, double t1)
        {
            double[] vRoots = new double[2];
            int vCount = EquationSolver.solveCubic(x0, cx0, cx1, x1, vRoots, 1);
            for (int i = 0; i < vCount; i++)
            {
                if (vRoots[i] > t0 && vRoots[i] < t1)
                {
                    return vRoots[i];
                }
            }
            return t1;
        }

        public override CurveSegment GetReversedCurve()
        {
            return new CubicCurveSegment(new[] {x0, y0, cx0, cy0, cx1, cy1, x1, y1}, -direction);
        }

        public override CurveSegment GetSubCurve(double ystart, double yend, int dir)
        {
            if (ystart <= y0 && yend >= y1)
            {
                return GetWithDirection(dir);
            }
            double t0 = TforY(ystart);
            double t1 = TforY(yend);
            double[] vLeft = new double[8];
            double[] vPart = new double[8];
            SplitAt(new[] {x0, y0, cx0, cy0, cx1, cy1, x1, y1}, t1, vLeft, null);
            SplitAt(vLeft, t1 == 0 ? 0 : t0 / t1, null, vPart);
            // The ends are put exactly on the requested rows so the pieces join up.
            vPart[0] = XforY(ystart);
            vPart[1] = ystart;
            vPart[6] = XforY(yend);
            vPart[7] = yend;
            return new CubicCurveSegment(vPart, dir);
        }

        public override int GetSegment(double[] coords)
        {
            if (direction == INCREASING)
            {
                coords[0] = cx0;
                coords[1] = cy0;
                coords[2] = cx1;
                coords[3] = cy1;
                coords[4] = x1;
                coords[5] = y1;
            }
            else
            {
                coords[0] = cx1;
                coords[1] = cy1;
                coords[2] = cx0;
                coords[3] = cy0;
                coords[4] = x0;
                coords[5] = y0;
            }
            return PathIterator.SEG_CUBICTO;
        }

        /// <summary>
        /// de Casteljau split of src at t into the part before (left) and after (right); a null
        /// part is skipped.
        /// </summary>
        private static void SplitAt(double[] src, double t, double[] left, double[] right)
        {
            for (int vAxis = 0; vAxis < 2; vAxis++)
            {
                double p0 = src[vAxis], p1 = src[2 + vAxis], p2 = src[4 + vAxis], p3 = src[6 + vAxis];
                double p01 = p0 + t * (p1 - p0), p12 = p1 + t * (p2 - p1), p23 = p2 + t * (p3 - p2);
                double p012 = p01 + t * (p12 - p01), p123 = p12 + t * (p23 - p12);
                double p0123 = p012 + t * (p123 - p012);
                if (left != null)
                {
                    left[vAxis] = p0;
                    left[2 + vAxis] = p01;
                    left[4 + vAxis] = p012;
                    left[6 + vAxis] = p0123;
                }
                if (right != null)
                {
                    right[vAxis] = p0123;
                    right[2 + vAxis] = p123;
                    right[4 + vAxis] = p23;
                    right[6 + vAxis] = p3;
                }
            }
        }

        /// <summary>
        /// Splits the cubic at the parameter values in tmp and adds every piece longer than TMIN in
        /// t, each stored with its start at the smaller y. tmp holds both the roots and eight
        /// coordinates, so it needs at least eight slots.
        /// </summary>
        public static void insert(List<CurveSegment> curves, double[] tmp, double x0, double y0, double cx0, double cy0,
                                  double cx1, double cy1, double x1, double y1, int direction)
        {
            int numRoots = TMIN_HOLDER_0;
            if (y0 != y1)
            {
                numRoots = CalcRoots(y0, cy0, cy1, y1, tmp, 1);
            }
            // The loop walks consecutive parameter values and always ends at 1, the end of the
            // curve.
            tmp[numRoots++] = TMIN_HOLDER_1;
            tmp[numRoots++] = 1;
            double t0 = TMIN_HOLDER_0;
            // The parameter values are copied out before tmp is overwritten with coordinates below.
            double[] vParams = (double[]) tmp.Clone();
            for (int i = 0; i < numRoots; i++)
            {
                double t1 = vParams[i];
                double[] tmp2;
                // Spans of TMIN or less are skipped, but t0 still advances to t1.
                if (Math.Abs(t1 - t0) > TMIN)
                {
                    tmp[0] = x0;
                    tmp[1] = y0;
                    tmp[2] = cx0;
                    tmp[3] = cy0;
                    tmp[4] = cx1;
                    tmp[5] = cy1;
                    tmp[6] = x1;
                    tmp[7] = y1;
                    // No split when the span covers the whole curve, 0 to 1.
                    if (t0 > 0 || t1 < 1)
                    {
                        // The part from t0 on is kept.
                        SplitAt(tmp, t0, null, tmp);
                        if (t1 < 1)
                        {
                            // Re-expresses t1 relative to [t0, 1]: t0 = 0.25, t1 = 0.75 gives 0.5
                            // / 0.75 ≈ 0.667.
                            split(tmp, 0, (t1 - t0) / (1 - t0));
                        }
                    }
                    // A piece running toward smaller y has its four points stored in reverse and
                    // its direction turned.
                    int vDirection = direction;
                    if (tmp[1] > tmp[7])
                    {
                        tmp2 = new[]
                            {
                                tmp[6], tmp[7], tmp[4], tmp[5], tmp[2], tmp[3], tmp[0], tmp[1]
                            };
                        vDirection = -direction;
                    }
                    else
                    {
                        tmp2 = new[]
                            {
                                tmp[0], tmp[1], tmp[2], tmp[3], tmp[4], tmp[5], tmp[6], tmp[7]
                            };
                    }
                    curves.Add(new CubicCurveSegment(tmp2, vDirection));
                }
                t0 = t1;
            }
        }

        /// <summary>
        /// A curve that turns in y is split where it turns and each piece goes through again;
        /// a piece that runs one way in y goes in whole, and one that stays on one row not at all.
        /// direction 1 keeps the point order; any other value reverses it.
        /// </summary>
        public static void addInstance(List<CurveSegment> curves, double x0, double y0, double cx0, double cy0, double cx1,
                                       double cy1, double x1, double y1, int direction)
        {
            double[] rootHolder = new double[4];
            int numRoots = EquationSolver.solveCubic(y0, cy0, cy1, y1, rootHolder, 1);
            if (numRoots == 0)
            {
                if (y0 == y1)
                {
                    return;
                }
                if (direction == 1)
                {
                    curves.Add(new CubicCurveSegment(x0, y0, cx0, cy0, cx1, cy1, x1, y1));
                }
                else
                {
                    curves.Add(new CubicCurveSegment(x1, y1, cx1, cy1, cx0, cy0, x0, y0));
                }
            }
            else
            {
                double[] left = new double[8];
                double[] right = new double[8];
                SplitAt(new[] {x0, y0, cx0, cy0, cx1, cy1, x1, y1}, rootHolder[0], left, right);
                addInstance(curves, left[0], left[1], left[2], left[3], left[4], left[5], left[6], left[7], direction);
                addInstance(curves, right[0], right[1], right[2], right[3], right[4], right[5], right[6], right[7], direction);
            }
        }

        /// <summary>
        /// Splits in place at t, keeping the part from 0 to t. All eight inputs are copied to locals
        /// first because the results overwrite the same slots.
        /// </summary>
        public static void split(double[] coords, int pos, double t)
        {
            double x0 = coords[pos + 0];
            double y0 = coords[pos + 1];
            double cx0 = coords[pos + 2];
            double cy0 = coords[pos + 3];
            double cx1 = coords[pos + 4];
            double cy1 = coords[pos + 5];
            double x1 = coords[pos + 6];
            double y1 = coords[pos + 7];
            double mx01 = coords[pos + 2] = x0 + t*(cx0 - x0);
            double my01 = coords[pos + 3] = y0 + t*(cy0 - y0);
            double tcx1 = cx1 + t*(x1 - cx1);
            double tcy1 = cy1 + t*(y1 - cy1);
            double mx12 = cx0 + t*(cx1 - cx0);
            double my12 = cy0 + t*(cy1 - cy0);
            double mx012 = coords[pos + 4] = mx01 + t*(mx12 - mx01);
            double my012 = coords[pos + 5] = my01 + t*(my12 - my01);
            double mx123 = mx12 + t*(tcx1 - mx12);
            double my123 = my12 + t*(tcy1 - my12);
            coords[pos + 6] = mx012 + t*(mx123 - mx012);
            coords[pos + 7] = my012 + t*(my123 - my012);
        }

        /// <summary>
        /// de Casteljau split at t = 0.5. Example in x with 0, 2, 4, 6: midpoints 1, 3, 5, then 2,
        /// 4, then 3; left gets 0, 1, 2, 3 and right 3, 4, 5, 6. A null left or right skips that
        /// half.
        /// </summary>
        public static void subdivide(double[] src, int srcOff, double[] left, int leftOff, double[] right, int rightOff)
        {
            double x0 = src[srcOff + 0];
            double y0 = src[srcOff + 1];
            double cx0 = src[srcOff + 2];
            double cy0 = src[srcOff + 3];
            double cx1 = src[srcOff + 4];
            double cy1 = src[srcOff + 5];
            double x1 = src[srcOff + 6];
            double y1 = src[srcOff + 7];
            double mx01 = x0 + (cx0 - x0)/2.0D;
            double my01 = y0 + (cy0 - y0)/2.0D;
            double tcx1 = cx1 + (x1 - cx1)/2.0D;
            double tcy1 = cy1 + (y1 - cy1)/2.0D;
            double mx12 = cx0 + (cx1 - cx0)/2.0D;
            double my12 = cy0 + (cy1 - cy0)/2.0D;
            double mx012 = mx01 + (mx12 - mx01)/2.0D;
            double my012 = my01 + (my12 - my01)/2.0D;
            double mx123 = mx12 + (tcx1 - mx12)/2.0D;
            double my123 = my12 + (tcy1 - my12)/2.0D;
            double mx0123 = (mx012 + mx123)/2.0D;
            double my0123 = (my012 + my123)/2.0D;
            if (left != null)
            {
                left[0] = x0;
                left[1] = y0;
                left[2] = mx01;
                left[3] = my01;
                left[4] = mx012;
                left[5] = my012;
                left[6] = mx0123;
                left[7] = my0123;
            }
            if (right != null)
            {
                right[0] = mx0123;
                right[1] = my0123;
                right[2] = mx123;
                right[3] = my123;
                right[4] = tcx1;
                right[5] = tcy1;
                right[6] = x1;
                right[7] = y1;
            }
        }
    }

    public abstract class CurveSegment
    {
        public static readonly int INCREASING = 1;
        public static readonly int DECREASING = -1;
        /// <summary>
        /// Float literal, so the stored double is the float nearest 1e-5, not 1e-5 exactly.
        /// </summary>
        public static readonly double TMIN = 1E-005F;

        protected int direction;

        public CurveSegment(int direction)
        {
            this.direction = direction;
        }

        public int Direction { get { return direction; } }

        public abstract int getOrder();

        public abstract double getXTop();
        public abstract double getYTop();
        public abstract double getYBot();
        public abstract double getXMin();
        public abstract double getXMax();
        public abstract double getX0();
        public abstract double getY0();
        public abstract double getX1();
        public abstract double getY1();
        public abstract double XforY(double y);
        public abstract double TforY(double y);
        public abstract double XforT(double t);
        public abstract double YforT(double t);
        public abstract double NextVertical(double t0, double t1);
        public abstract CurveSegment GetReversedCurve();
        public abstract CurveSegment GetSubCurve(double ystart, double yend, int dir);

        /// <summary>
        /// Populates an array of doubles to represent the parameters for the curve.
        /// It returns one of the SEG_QUADTO, SEG_CUBICTO, etc. constants of the PathIterator class.
        /// </summary>
        /// <param name="coords"></param>
        /// <returns></returns>
        public abstract int GetSegment(double[] coords);

        public CurveSegment GetWithDirection(int dir)
        {
            return direction == dir ? this : GetReversedCurve();
        }

        /// <summary>
        /// Which of the two curves lies left over the rows from yrange[0] down: -1 for this one,
        /// 1 for that one, 0 when they run together. yrange[1] is lowered to the row where that
        /// answer stops holding: where either curve ends or where they cross, meet or part.
        /// </summary>
        public int CompareTo(CurveSegment that, double[] yrange)
        {
            double y0 = yrange[0];
            double y1 = Math.Min(Math.Min(yrange[1], getYBot()), that.getYBot());
            if (y1 <= y0)
            {
                throw new InvalidOperationException("backstepping from " + y0 + " to " + y1);
            }
            yrange[1] = y1;
            if (getXMax() <= that.getXMin())
            {
                return getXMin() == that.getXMax() ? 0 : -1;
            }
            if (getXMin() >= that.getXMax())
            {
                return 1;
            }
            // Straight segments differ linearly, so their two ends tell all; curves are sampled.
            int vSamples = getOrder() <= 1 && that.getOrder() <= 1 ? 1 : 32;
            double vStep = (y1 - y0) / vSamples;
            if (Orientation(that, y0) == 0 && Orientation(that, y0 + vStep) == 0)
            {
                // They run together from the top: find the row where they part.
                int k = 2;
                while (k <= vSamples && Orientation(that, y0 + k * vStep) == 0)
                {
                    k++;
                }
                if (k <= vSamples)
                {
                    double vTogether = y0 + (k - 1) * vStep, vApart = y0 + k * vStep;
                    for (int i = 0; i < 64; i++)
                    {
                        double vMid = (vTogether + vApart) / 2;
                        if (Orientation(that, vMid) == 0)
                        {
                            vTogether = vMid;
                        }
                        else
                        {
                            vApart = vMid;
                        }
                    }
                    yrange[1] = vTogether;
                }
                return 0;
            }
            // The order at the top, or just below it where the curves only meet at the top.
            int vOrder = Orientation(that, y0);
            int vFrom = 0;
            if (vOrder == 0)
            {
                vOrder = Orientation(that, y0 + vStep);
                vFrom = 1;
            }
            for (int i = vFrom + 1; i <= vSamples; i++)
            {
                double vY = y0 + i * vStep;
                int vNext = Orientation(that, vY);
                if (vNext == vOrder)
                {
                    continue;
                }
                if (vNext != 0)
                {
                    // They cross between the samples: narrow down the crossing.
                    double vBefore = vY - vStep, vAfter = vY;
                    for (int j = 0; j < 64; j++)
                    {
                        double vMid = (vBefore + vAfter) / 2;
                        if (Orientation(that, vMid) == vOrder)
                        {
                            vBefore = vMid;
                        }
                        else
                        {
                            vAfter = vMid;
                        }
                    }
                    vY = vBefore;
                }
                if (vY > y0)
                {
                    yrange[1] = vY;
                    break;
                }
                // The crossing is at the top itself, so the order below it is the one that holds.
                vOrder = vNext;
            }
            return vOrder;
        }

        /// <summary>
        /// -1 when this curve is left of that one on row y, 1 when right, 0 when they meet.
        /// </summary>
        private int Orientation(CurveSegment that, double y)
        {
            double vThis = XforY(y), vThat = that.XforY(y);
            if (Math.Abs(vThis - vThat) <= Math.Max(Math.Abs(vThis), Math.Abs(vThat)) * 1E-10)
            {
                return 0;
            }
            return vThis < vThat ? -1 : 1;
        }

        /// <summary>
        /// A move is a line of no length; it starts a subpath.
        /// </summary>
        public static void InsertMove(List<CurveSegment> curves, double x, double y)
        {
            curves.Add(new LineCurveSegment(x, y, x, y));
        }

        /// <summary>
        /// Horizontal lines bound no area and are left out.
        /// </summary>
        public static void InsertLine(List<CurveSegment> curves, double x0, double y0, double x1, double y1)
        {
            if (y0 != y1)
            {
                curves.Add(new LineCurveSegment(x0, y0, x1, y1));
            }
        }

        public static void InsertQuad(List<CurveSegment> curves, double x0, double y0, double[] coords)
        {
            // coords holds the control point, then the end point; the start comes from x0, y0.
            // Direction is always 1 here.
            QuadCurveSegment.addInstance(curves, x0, y0, coords[0], coords[1], coords[2], coords[3], 1);
        }

        public static void InsertCubic(List<CurveSegment> curves, double x0, double y0, double[] coords)
        {
            // coords holds both control points, then the end point, six values in all; direction
            // is always 1.
            CubicCurveSegment.addInstance(curves, x0, y0, coords[0], coords[1], coords[2], coords[3], coords[4], coords[5], 1);
        }
    }

    public class CurveSegmentEdge
    {
        private readonly int ctag;
        private readonly CurveSegment curve;
        private double activey;
        private int equivalence;
        private int etag;
        private CurveSegmentEdge lastEdge;
        private double lastLimit;
        private int lastResult;

        /// <summary>
        /// This overload leaves etag at 0, the value of ETAG_IGNORE.
        /// </summary>
        public CurveSegmentEdge(CurveSegment c, int ctag)
        {
            curve = c;
            this.ctag = ctag;
        }

        public CurveSegmentEdge(CurveSegment c, int ctag, int etag)
        {
            curve = c;
            this.ctag = ctag;
            this.etag = etag;
        }

        public CurveSegment Curve { get { return curve; } }

        public int CurveTag { get { return ctag; } }

        public int Equivalence { get { return equivalence; } }

        public void setEquivalence(int eq)
        {
            equivalence = eq;
        }

        /// <summary>
        /// As CurveSegment.CompareTo; the answer for the last other edge is kept and given again
        /// while the rows asked about lie above the row it held to.
        /// </summary>
        public int CompareTo(CurveSegmentEdge other, double[] yrange)
        {
            if (other == lastEdge && yrange[0] < lastLimit)
            {
                if (yrange[1] > lastLimit)
                {
                    yrange[1] = lastLimit;
                }
                return lastResult;
            }
            if (this == other.lastEdge && yrange[0] < other.lastLimit)
            {
                if (yrange[1] > other.lastLimit)
                {
                    yrange[1] = other.lastLimit;
                }
                return -other.lastResult;
            }
            int vResult = curve.CompareTo(other.curve, yrange);
            lastEdge = other;
            lastLimit = yrange[1];
            lastResult = vResult;
            return vResult;
        }

        /// <summary>
        /// Each call overwrites the last one; only the latest yend and etag are kept.
        /// </summary>
        public void @record(double yend, int etag)
        {
            activey = yend;
            this.etag = etag;
        }

        /// <summary>
        /// Whether this edge was last recorded with etag down to row y or further.
        /// </summary>
        public bool IsActiveFor(double y, int etag)
        {
            return this.etag == etag && activey >= y;
        }
    }

    /// <summary>
    /// One end of a chain of connections under construction: an entering end grows at its tail,
    /// an exiting end at its head. The partner is the chain's other end.
    /// </summary>
    public class Node
    {
        private int etag;
        private NodeConnection head;
        private Node partner;
        private NodeConnection tail;

        public Node(NodeConnection first, Node partner)
        {
            head = first;
            tail = first;
            this.partner = partner;
            etag = first.Etag;
        }

        public Node OtherEnd { set { partner = value; } }

        /// <summary>
        /// Where the chain stands on the current row: the bottom of its last connection.
        /// </summary>
        public double X
        {
            get { return etag == AreaOperation.ETAG_ENTER ? tail.XBot : head.XBot; }
        }

        /// <summary>
        /// An entering chain takes newlink at its tail, an exiting one at its head.
        /// </summary>
        public void AddConnection(NodeConnection newlink)
        {
            if (etag == AreaOperation.ETAG_ENTER)
            {
                tail.SetNext(newlink);
                tail = newlink;
            }
            else
            {
                newlink.SetNext(head);
                head = newlink;
            }
        }

        /// <summary>
        /// Joins this end to that one, which must be of the other kind. When the two are the ends
        /// of one chain, the chain is closed and its first connection returned; otherwise the
        /// joined chains become one, and null is returned.
        /// </summary>
        public NodeConnection LinkTo(Node that)
        {
            if (etag == AreaOperation.ETAG_IGNORE || that.etag == AreaOperation.ETAG_IGNORE)
            {
                throw new InvalidOperationException("chain end linked more than once");
            }
            if (etag == that.etag)
            {
                throw new InvalidOperationException("linking chain ends of the same kind");
            }
            Node enter = etag == AreaOperation.ETAG_ENTER ? this : that;
            Node exit = etag == AreaOperation.ETAG_ENTER ? that : this;
            etag = AreaOperation.ETAG_IGNORE;
            that.etag = AreaOperation.ETAG_IGNORE;
            enter.tail.SetNext(exit.head);
            enter.tail = exit.tail;
            if (partner == that)
            {
                return enter.head;
            }
            Node otherenter = exit.partner;
            Node otherexit = enter.partner;
            otherenter.partner = otherexit;
            otherexit.partner = otherenter;
            if (enter.head.YTop < otherenter.head.YTop)
            {
                enter.tail.SetNext(otherenter.head);
                otherenter.head = enter.head;
            }
            else
            {
                otherexit.tail.SetNext(enter.head);
                otherexit.tail = enter.tail;
            }
            return null;
        }
    }

    public class NodeConnection
    {
        private readonly CurveSegment curve;
        private readonly int etag;
        private NodeConnection next;
        private double ybot;
        private double ytop;

        public NodeConnection(CurveSegment curve, double ystart, double yend, int etag)
        {
            this.curve = curve;
            this.etag = etag;
            ytop = ystart;
            ybot = yend;
        }

        public int Etag { get { return etag; } }

        public double YTop { get { return ytop; } }

        public double XBot { get { return curve.XforY(ybot); } }

        /// <summary>
        /// Where the connection starts across: its x at the top.
        /// </summary>
        public double X { get { return curve.XforY(ytop); } }

        public NodeConnection Next { get { return next; } }

        /// <summary>
        /// Takes link into this one when it is the next rows of the same curve with the same tag.
        /// </summary>
        public bool Absorb(NodeConnection link)
        {
            if (curve != link.curve || etag != link.etag || ybot < link.ytop || ytop > link.ybot)
            {
                return false;
            }
            ytop = Math.Min(ytop, link.ytop);
            ybot = Math.Max(ybot, link.ybot);
            return true;
        }

        /// <summary>
        /// The rows this connection covers, drawn the way its tag says.
        /// </summary>
        public CurveSegment GetSubCurve()
        {
            if (ytop == curve.getYTop() && ybot == curve.getYBot())
            {
                return curve.GetWithDirection(etag);
            }
            return curve.GetSubCurve(ytop, ybot, etag);
        }

        /// <summary>
        /// A move to the top of this connection.
        /// </summary>
        public CurveSegment GetMoveto()
        {
            double vX = curve.XforY(ytop);
            return new LineCurveSegment(vX, ytop, vX, ytop);
        }

        public void SetNext(NodeConnection link)
        {
            next = link;
        }
    }

    public abstract class PathIterator
    {
        public const int WIND_EVEN_ODD = 0;
        public const int WIND_NON_ZERO = 1;
        /// <summary>
        /// GetSegment returns these codes and AreaIterator switches on them; changing a value
        /// affects both.
        /// </summary>
        public const int SEG_MOVETO = 0;
        public const int SEG_LINETO = 1;
        public const int SEG_QUADTO = 2;
        public const int SEG_CUBICTO = 3;
        public const int SEG_CLOSE = 4;

        public abstract int WindingRule { get; }

        public abstract bool IsDone { get; }

        public abstract void Next();

        public abstract int GetCurrentSegment(float[] coords);
        public abstract int GetCurrentSegment(double[] coords);
    }

}
