using System;
using System.Collections.Generic;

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
                CalcRoots(y0, cy0, cy1, y1, tmp, 1);
            }
            // The loop walks consecutive parameter values and always ends at 1, the end of the
            // curve.
            tmp[numRoots++] = TMIN_HOLDER_1;
            tmp[numRoots++] = 1;
            double t0 = TMIN_HOLDER_0;
            for (int i = 0; i < numRoots; i++)
            {
                // t1 is copied out before tmp is overwritten with coordinates below.
                double t1 = tmp[i];
                double tmp1 = t1 - t0;
                double[] tmp2;
                // Spans of TMIN or less are skipped, but t0 still advances to t1.
                if (Math.Abs(tmp1) > TMIN)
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
                        split(tmp, 0, t0);
                        if (t1 < 1)
                        {
                            // Re-expresses t1 relative to [t0, 1]: t0 = 0.25, t1 = 0.75 gives 0.5
                            // / 0.75 ≈ 0.667.
                            split(tmp, 0, (t1 - t0) / (1 - t0));
                        }
                    }
                    // A piece running toward smaller y has its four points stored in reverse; the
                    // direction argument is passed on unchanged.
                    if (tmp[1] > tmp[7])
                    {
                        tmp2 = new[]
                            {
                                tmp[6], tmp[7], tmp[4], tmp[5], tmp[2], tmp[3], tmp[0], tmp[1]
                            };
                    }
                    else
                    {
                        tmp2 = new[]
                            {
                                tmp[0], tmp[1], tmp[2], tmp[3], tmp[4], tmp[5], tmp[6], tmp[7]
                            };
                    }
                    curves.Add(new CubicCurveSegment(tmp2, direction));
                }
                t0 = t1;
            }
        }

        /// <summary>
        /// When both checks give TMIN_HOLDER_0 or less, the cubic goes in whole; otherwise it is
        /// halved and each half goes through insert.
        /// </summary>
        public static void addInstance(List<CurveSegment> curves, double x0, double y0, double cx0, double cy0, double cx1,
                                       double cy1, double x1, double y1, int direction)
        {
            double[] rootHolder = new double[4];
            InsertMove(curves, x0, y0);
            rootHolder[0] = 0.0D;
            int rootoutmethod = EquationSolver.solveCubic(y0, cy0, cy1, y1, rootHolder, 1);
            // No roots gives TMIN_HOLDER_0, one gives that root, more give TMIN_HOLDER_1.
            double s = rootoutmethod == 0 ? TMIN_HOLDER_0 : rootoutmethod == 1 ? rootHolder[0] : TMIN_HOLDER_1;
            // rootHolder is reused, so the y result must be taken into s before this call
            // overwrites it.
            rootoutmethod = EquationSolver.solveCubic(x0, cx0, cx1, x1, rootHolder, 1);
            double t = rootoutmethod == 0 ? TMIN_HOLDER_0 : rootoutmethod == 1 ? rootHolder[0] : TMIN_HOLDER_1;
            if (s <= TMIN_HOLDER_0 && t <= TMIN_HOLDER_0)
            {
                CurveSegment curveSegment;
                // direction 1 keeps the point order; any other value reverses it, end point first
                // with the control points swapped.
                if (direction == 1)
                {
                    curveSegment = new CubicCurveSegment(x0, y0, cx0, cy0, cx1, cy1, x1, y1);
                    curves.Add(curveSegment);
                }
                else
                {
                    curveSegment = new CubicCurveSegment(x1, y1, cx1, cy1, cx0, cy0, x0, y0);
                    curves.Add(curveSegment);
                }
            }
            else
            {
                double[] left = new double[8];
                double[] right = new double[8];
                // The left half ends where the right one starts, so the second insert begins at
                // left[6], left[7] and the halves join exactly.
                subdivide(new[] {x0, y0, cx0, cy0, cx1, cy1, x1, y1}, 0, left, 0, right, 0);
                CubicCurveSegment.insert(curves, rootHolder, x0, y0, left[2], left[3], left[4], left[5], left[6],
                                         left[7], direction);
                CubicCurveSegment.insert(curves, rootHolder, left[6], left[7], right[2], right[3], right[4], right[5],
                                         right[6], right[7], direction);
            }
        }

        /// <summary>
        /// Splits in place at t. All eight inputs are copied to locals first because the results
        /// overwrite the same slots, and slots 4 and 5 are read back for 6 and 7.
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
            double mx01 = coords[pos + 0] = x0 + t*(cx0 - x0);
            double my01 = coords[pos + 1] = y0 + t*(cy0 - y0);
            double tcx1 = cx1 + t*(x1 - cx1);
            double tcy1 = cy1 + t*(y1 - cy1);
            double mx12 = cx0 + t*(cx1 - cx0);
            double my12 = cy0 + t*(cy1 - cy0);
            double mx012 = coords[pos + 2] = mx01 + t*(mx12 - mx01);
            double my012 = coords[pos + 3] = my01 + t*(my12 - my01);
            coords[pos + 4] = mx012 + t*(tcx1 - mx012);
            coords[pos + 5] = my012 + t*(tcy1 - my012);
            coords[pos + 6] = coords[pos + 4] + t*(x1 - coords[pos + 4]);
            coords[pos + 7] = coords[pos + 5] + t*(y1 - coords[pos + 5]);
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

        public static void InsertMove(List<CurveSegment> curves, double x, double y)
        {
        }

        public static void InsertLine(List<CurveSegment> curves, double x0, double y0, double x1, double y1)
        {
            curves.Add(new LineCurveSegment(x0, y0, x1, y1));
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

        
        public void setEquivalence(int eq)
        {
        }

        /// <summary>
        /// Each call overwrites the last one; only the latest yend and etag are kept.
        /// </summary>
        public void @record(double yend, int etag)
        {
            equivalence = etag;
            lastEdge = this;
            lastLimit = yend;
            lastResult = etag;
        }
    }

    public class Node
    {
        private int etag;
        private NodeConnection head;
        private Node partner;
        private NodeConnection tail;

        public Node(NodeConnection first, Node partner)
        {
        }

        public Node OtherEnd { set { partner = value; } }

        public double X
        {
            // Reads head, so at least one connection must have been added first.
            get { return head.CurveSegment.XforY(head.Ystart); }
        }

        /// <summary>
        /// Prepends newlink; tail is set by the first call only and stays on that link. etag keeps
        /// the running sum, entries minus exits.
        /// </summary>
        public void AddConnection(NodeConnection newlink)
        {
            if (tail == null)
            {
                tail = newlink;
            }
            newlink.SetNext(head);
            head = newlink;
            etag += newlink.Etag;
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
