using System;
using System.Collections.Generic;
using IxdeRia.Graphics.Paths;

namespace IxdeRia.Graphics
{
    /// <summary>
    /// A path of subpaths, each a move followed by lines and cubic curves, optionally closed. The
    /// segment kinds are the PathIterator codes. Points are kept in one list: a move or line adds
    /// one point, a curve its two control points and its end point, a close none.
    /// </summary>
    public class EWPath : Shape
    {
        private readonly List<int> types = new List<int>();
        private readonly List<EWPoint> points = new List<EWPoint>();

        public EWPath()
        {
        }

        /// <summary>
        /// The outline of aShape, segment by segment.
        /// </summary>
        public EWPath(Shape aShape)
        {
            PathIterator vIterator = aShape.GetPathIterator();
            float[] vCoords = new float[6];
            for (; !vIterator.IsDone; vIterator.Next())
            {
                int vType = vIterator.GetCurrentSegment(vCoords);
                switch (vType)
                {
                    case PathIterator.SEG_MOVETO:
                        MoveTo(vCoords[0], vCoords[1]);
                        break;
                    case PathIterator.SEG_LINETO:
                        LineTo(vCoords[0], vCoords[1]);
                        break;
                    case PathIterator.SEG_CUBICTO:
                        CurveTo(vCoords[0], vCoords[1], vCoords[2], vCoords[3], vCoords[4], vCoords[5]);
                        break;
                    case PathIterator.SEG_CLOSE:
                        Close();
                        break;
                }
            }
        }

        /// <summary>
        /// An oval filling the rectangle at (x, y) of the given size.
        /// </summary>
        public static EWPath Oval(float x, float y, float aWidth, float aHeight)
        {
            EWPath vPath = new EWPath();
            vPath.ellipse(x, y, aWidth, aHeight);
            return vPath;
        }

        public static EWPath StraightLine(EWImmutablePoint aStart, EWImmutablePoint aEnd)
        {
            EWPath vPath = new EWPath();
            vPath.MoveTo(aStart.x, aStart.y);
            vPath.LineTo(aEnd.x, aEnd.y);
            return vPath;
        }

        public void MoveTo(float x, float y)
        {
            Add(PathIterator.SEG_MOVETO, x, y);
        }

        public void LineTo(float x, float y)
        {
            Add(PathIterator.SEG_LINETO, x, y);
        }

        /// <summary>
        /// A cubic curve through the two control points to (x, y).
        /// </summary>
        public void CurveTo(float aControl1X, float aControl1Y, float aControl2X, float aControl2Y, float x, float y)
        {
            types.Add(PathIterator.SEG_CUBICTO);
            points.Add(new EWPoint(aControl1X, aControl1Y));
            points.Add(new EWPoint(aControl2X, aControl2Y));
            points.Add(new EWPoint(x, y));
        }

        /// <summary>
        /// Closes the current subpath with a line back to its start.
        /// </summary>
        public void Close()
        {
            types.Add(PathIterator.SEG_CLOSE);
        }

        public void Reset()
        {
            types.Clear();
            points.Clear();
        }

        /// <summary>
        /// Adds the rectangle as a closed subpath, clockwise from its top-left corner.
        /// </summary>
        public void AddRectangle(EWRectangle aRectangle)
        {
            MoveTo(aRectangle.x, aRectangle.y);
            LineTo(aRectangle.x + aRectangle.width, aRectangle.y);
            LineTo(aRectangle.x + aRectangle.width, aRectangle.y + aRectangle.height);
            LineTo(aRectangle.x, aRectangle.y + aRectangle.height);
            Close();
        }

        /// <summary>
        /// Adds an oval filling the rectangle at (x, y) as a closed subpath of four cubic curves.
        /// </summary>
        public void ellipse(float x, float y, float aWidth, float aHeight)
        {
            // Control points at this fraction of the radius make each quarter close to a circle arc.
            const float vKappa = 0.5522848f;
            float vRx = aWidth / 2, vRy = aHeight / 2, vCx = x + vRx, vCy = y + vRy;
            float vKx = vRx * vKappa, vKy = vRy * vKappa;
            MoveTo(vCx + vRx, vCy);
            CurveTo(vCx + vRx, vCy + vKy, vCx + vKx, vCy + vRy, vCx, vCy + vRy);
            CurveTo(vCx - vKx, vCy + vRy, vCx - vRx, vCy + vKy, vCx - vRx, vCy);
            CurveTo(vCx - vRx, vCy - vKy, vCx - vKx, vCy - vRy, vCx, vCy - vRy);
            CurveTo(vCx + vKx, vCy - vRy, vCx + vRx, vCy - vKy, vCx + vRx, vCy);
            Close();
        }

        /// <summary>
        /// The number of points, control points included.
        /// </summary>
        public int Count()
        {
            return points.Count;
        }

        /// <summary>
        /// The stored point, not a copy: changing it changes the path.
        /// </summary>
        public EWPoint GetPointAt(int aIndex)
        {
            return points[aIndex];
        }

        public void SetPointAt(EWImmutablePoint aPoint, int aIndex)
        {
            points[aIndex].SetLocation(aPoint.x, aPoint.y);
        }

        public void MovePoint(int aIndex, float dx, float dy)
        {
            points[aIndex].Move(dx, dy);
        }

        /// <summary>
        /// The x and y of every point in order.
        /// </summary>
        public float[] PointsArray
        {
            get
            {
                float[] vResult = new float[points.Count * 2];
                for (int i = 0; i < points.Count; i++)
                {
                    vResult[2 * i] = points[i].x;
                    vResult[2 * i + 1] = points[i].y;
                }
                return vResult;
            }
        }

        /// <summary>
        /// Removes the segment that the point at aIndex belongs to. When that is a move, the end
        /// of the following segment becomes the start of the subpath.
        /// </summary>
        public void RemovePoint(int aIndex)
        {
            int vPoint = 0;
            for (int vSegment = 0; vSegment < types.Count; vSegment++)
            {
                int vCount = PointCount(types[vSegment]);
                if (aIndex < vPoint + vCount)
                {
                    bool vNextDraws = vSegment + 1 < types.Count && types[vSegment + 1] != PathIterator.SEG_MOVETO && types[vSegment + 1] != PathIterator.SEG_CLOSE;
                    if (types[vSegment] == PathIterator.SEG_MOVETO && vNextDraws)
                    {
                        // The next segment's end point becomes the new move.
                        int vNextCount = PointCount(types[vSegment + 1]);
                        points.RemoveRange(vPoint, vNextCount);
                        types.RemoveAt(vSegment + 1);
                    }
                    else
                    {
                        points.RemoveRange(vPoint, vCount);
                        types.RemoveAt(vSegment);
                    }
                    return;
                }
                vPoint += vCount;
            }
        }

        /// <summary>
        /// Opens the path at the segment with the given number: the segment is no longer drawn and
        /// the path goes on from its end point as a new subpath. A closed subpath is opened first,
        /// its close becoming a line.
        /// </summary>
        public void RemoveSegment(int aIndex)
        {
            if (types[aIndex] == PathIterator.SEG_CLOSE)
            {
                types.RemoveAt(aIndex);
                return;
            }
            int vPoint = 0;
            for (int i = 0; i < aIndex; i++)
            {
                vPoint += PointCount(types[i]);
            }
            int vCount = PointCount(types[aIndex]);
            points.RemoveRange(vPoint, vCount - 1);
            types[aIndex] = PathIterator.SEG_MOVETO;
        }

        /// <summary>
        /// Setting true closes the last subpath when it is open; false takes its close away.
        /// </summary>
        public bool Closed
        {
            get { return types.Count > 0 && types[types.Count - 1] == PathIterator.SEG_CLOSE; }
            set
            {
                if (value && !Closed)
                {
                    Close();
                }
                while (!value && Closed)
                {
                    types.RemoveAt(types.Count - 1);
                }
            }
        }

        /// <summary>
        /// The number of subpaths.
        /// </summary>
        public int Size
        {
            get { return types.FindAll(t => t == PathIterator.SEG_MOVETO).Count; }
        }

        /// <summary>
        /// A copy of the subpath with the given number.
        /// </summary>
        public EWPath Subpath(int aIndex)
        {
            EWPath vResult = new EWPath();
            int vSubpath = -1, vPoint = 0;
            foreach (int vType in types)
            {
                if (vType == PathIterator.SEG_MOVETO)
                {
                    vSubpath++;
                }
                int vCount = PointCount(vType);
                if (vSubpath == aIndex)
                {
                    vResult.types.Add(vType);
                    for (int i = 0; i < vCount; i++)
                    {
                        vResult.points.Add(new EWPoint(points[vPoint + i]));
                    }
                }
                vPoint += vCount;
            }
            return vResult;
        }

        /// <summary>
        /// The smallest rectangle holding the path; curves count with their outermost points,
        /// not their control points.
        /// </summary>
        public EWRectangle Bounds
        {
            get
            {
                if (points.Count == 0)
                {
                    return new EWRectangle();
                }
                double vMinX = double.MaxValue, vMinY = double.MaxValue, vMaxX = double.MinValue, vMaxY = double.MinValue;
                double[] vRoots = new double[2];
                int vPoint = 0;
                EWPoint vCurrent = null, vStart = null;
                foreach (int vType in types)
                {
                    if (vType == PathIterator.SEG_CUBICTO)
                    {
                        EWPoint p0 = vCurrent, p1 = points[vPoint], p2 = points[vPoint + 1];
                        for (int vAxis = 0; vAxis < 2; vAxis++)
                        {
                            double v0 = vAxis == 0 ? p0.x : p0.y, v1 = vAxis == 0 ? p1.x : p1.y;
                            double v2 = vAxis == 0 ? p2.x : p2.y, v3 = vAxis == 0 ? points[vPoint + 2].x : points[vPoint + 2].y;
                            int vNumRoots = EquationSolver.solveCubic(v0, v1, v2, v3, vRoots, 1);
                            for (int i = 0; i < vNumRoots; i++)
                            {
                                double t = vRoots[i], u = 1 - t;
                                double v = u * u * u * v0 + 3 * u * u * t * v1 + 3 * u * t * t * v2 + t * t * t * v3;
                                if (vAxis == 0)
                                {
                                    vMinX = Math.Min(vMinX, v);
                                    vMaxX = Math.Max(vMaxX, v);
                                }
                                else
                                {
                                    vMinY = Math.Min(vMinY, v);
                                    vMaxY = Math.Max(vMaxY, v);
                                }
                            }
                        }
                        vPoint += 2;
                    }
                    if (vType == PathIterator.SEG_CLOSE)
                    {
                        vCurrent = vStart;
                    }
                    else
                    {
                        EWPoint vEnd = vCurrent = points[vPoint++];
                        if (vType == PathIterator.SEG_MOVETO)
                        {
                            vStart = vEnd;
                        }
                        vMinX = Math.Min(vMinX, vEnd.x);
                        vMaxX = Math.Max(vMaxX, vEnd.x);
                        vMinY = Math.Min(vMinY, vEnd.y);
                        vMaxY = Math.Max(vMaxY, vEnd.y);
                    }
                }
                return new EWRectangle((float)vMinX, (float)vMinY, (float)(vMaxX - vMinX), (float)(vMaxY - vMinY));
            }
        }

        /// <summary>
        /// A copy whose points are new objects.
        /// </summary>
        public EWPath Clone()
        {
            EWPath vResult = new EWPath();
            vResult.types.AddRange(types);
            foreach (EWPoint vPoint in points)
            {
                vResult.points.Add(new EWPoint(vPoint));
            }
            return vResult;
        }

        /// <summary>
        /// Maps every point through aTransforms.
        /// </summary>
        public void Transform(EWAffineTransformStack aTransforms)
        {
            EWAffineTransform vMatrix = aTransforms.Matrix;
            foreach (EWPoint vPoint in points)
            {
                vMatrix.Transform(vPoint);
            }
        }

        /// <summary>
        /// Runs aAction with an empty transform stack, then maps the path through the steps the
        /// action put on it.
        /// </summary>
        public void TransformApply(Action<EWAffineTransformStack> aAction)
        {
            EWAffineTransformStack vTransforms = new EWAffineTransformStack();
            aAction(vTransforms);
            Transform(vTransforms);
        }

        /// <summary>
        /// Moves every point by the data's moveX and moveY.
        /// </summary>
        public void Translate(TranslationData aData)
        {
            foreach (EWPoint vPoint in points)
            {
                vPoint.Move(aData.moveX, aData.moveY);
            }
        }

        /// <summary>
        /// Runs aAction on a copy and returns the copy; this path is left as it is.
        /// </summary>
        public EWPath Modify(Action<EWPath> aAction)
        {
            EWPath vResult = Clone();
            aAction(vResult);
            return vResult;
        }

        public void Draw(EWCanvas aCanvas)
        {
            aCanvas.DrawPath(this);
        }

        /// <summary>
        /// Walks the segment kinds from the start.
        /// </summary>
        public SegmentIterator Iterator
        {
            get { return new SegmentIterator(this); }
        }

        public override PathIterator GetPathIterator()
        {
            return new EWPathIterator(this);
        }

        internal int SegmentCount { get { return types.Count; } }

        internal int SegmentType(int aIndex)
        {
            return types[aIndex];
        }

        internal static int PointCount(int aType)
        {
            return aType == PathIterator.SEG_CUBICTO ? 3 : aType == PathIterator.SEG_CLOSE ? 0 : 1;
        }

        private void Add(int aType, float x, float y)
        {
            types.Add(aType);
            points.Add(new EWPoint(x, y));
        }

        public class SegmentIterator
        {
            private readonly EWPath path;
            private int index;

            internal SegmentIterator(EWPath aPath)
            {
                path = aPath;
            }

            public bool HasNext()
            {
                return index < path.types.Count;
            }

            /// <summary>
            /// The kind of the next segment, as a PathIterator code.
            /// </summary>
            public int Next()
            {
                return path.types[index++];
            }
        }
    }
}
