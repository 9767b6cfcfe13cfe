using System.Linq;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    /// <summary>
    /// Tells a line which figures its ends are attached to (when the line is a Connection) and
    /// where those ends are. While lockConnections is set the line uses its own points and
    /// ignores the attachments.
    /// </summary>
    public class LineConnectionHandler
    {
        private readonly AbstractLineFigure owner;

        public bool lockConnections;

        public LineConnectionHandler(AbstractLineFigure aOwner)
        {
            owner = aOwner;
        }

        private ConnectionPoint PointOf(int aNumber)
        {
            ConnectionPoint vPoint = owner.GetConnectionPointFromNumber(aNumber);
            return vPoint == null || vPoint.Figure == null ? null : vPoint;
        }

        /// <summary>
        /// The figure the start is attached to, or null.
        /// </summary>
        public Figure IncommingConnectionFigure
        {
            get { return PointOf(1) == null ? null : PointOf(1).Figure; }
        }

        /// <summary>
        /// The figure the end is attached to, or null.
        /// </summary>
        public Figure OutgoingConnectionFigure
        {
            get { return PointOf(2) == null ? null : PointOf(2).Figure; }
        }

        public EWImmutablePoint FromPoint
        {
            get { return owner.GetPointFromNumber(1); }
        }

        public EWImmutablePoint ToPoint
        {
            get { return owner.GetPointFromNumber(2); }
        }
    }

    /// <summary>
    /// Finds an end of a line (end 1 or 2), or the connection point of a figure an end attaches
    /// to.
    /// </summary>
    public class EndPointLocator : Locator
    {
        private readonly int pointNumber;

        public EndPointLocator(int aPointNumber)
        {
            pointNumber = aPointNumber;
        }

        public EWImmutablePoint Locate(Figure aOwner)
        {
            return ((AbstractLineFigure)aOwner).GetPointFromNumber(pointNumber);
        }

        /// <summary>
        /// The connection point of aFigure nearest aPoint; on a figure that cannot be connected
        /// to, a point fixed at aPoint on it.
        /// </summary>
        public ConnectionPoint ReferencePoint(Figure aFigure, EWImmutablePoint aPoint)
        {
            Connectable vConnectable = aFigure as Connectable;
            ConnectionPoint vNearest = vConnectable == null ? null : vConnectable.ConnectionPoints.Where(_ => _.Enabled).OrderBy(_ => Distance(_.Location, aPoint)).FirstOrDefault();
            return vNearest ?? new CloneConnectionPoint(aFigure, aPoint);
        }

        private static float Distance(EWImmutablePoint aPoint, EWImmutablePoint aOther)
        {
            return aPoint.GetDistanceTo(aOther);
        }
    }

    /// <summary>
    /// A polyline whose hit area is the band around it (widened at the ends for decorations of
    /// ArrowSize). Changes give new polylines.
    /// </summary>
    public class AreaBasedPolyline
    {
        private readonly EWImmutablePoint[] points;
        private readonly float arrowSize;
        private readonly bool withEnds;

        /// <summary>
        /// aCoordinates holds x and y of each point in turn.
        /// </summary>
        public AreaBasedPolyline(float[] aCoordinates, float aArrowSize, bool aWithEnds)
        {
            points = new EWImmutablePoint[aCoordinates.Length / 2];
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = new EWImmutablePoint(aCoordinates[2 * i], aCoordinates[2 * i + 1]);
            }
            arrowSize = aArrowSize;
            withEnds = aWithEnds;
        }

        public EWImmutablePoint[] Points
        {
            get { return points; }
        }

        /// <summary>
        /// Mirrored about the vertical line through aPoint.
        /// </summary>
        public AreaBasedPolyline FlippingHorizontallyAboutPoint(EWImmutablePoint aPoint)
        {
            return AppliedToEach(_ => new EWImmutablePoint(2 * aPoint.x - _.x, _.y));
        }

        /// <summary>
        /// Mirrored about the horizontal line through aPoint.
        /// </summary>
        public AreaBasedPolyline FlippingVerticallyAboutPoint(EWImmutablePoint aPoint)
        {
            return AppliedToEach(_ => new EWImmutablePoint(_.x, 2 * aPoint.y - _.y));
        }

        /// <summary>
        /// Stretched so its bounds become aBounds. When it has no extent to stretch (a single
        /// point), aFallback gives the polyline to use.
        /// </summary>
        public AreaBasedPolyline ScaledToFit(EWRectangle aBounds, System.Func<AreaBasedPolyline> aFallback)
        {
            float vMinX = points.Min(_ => _.x), vMinY = points.Min(_ => _.y);
            float vWidth = points.Max(_ => _.x) - vMinX, vHeight = points.Max(_ => _.y) - vMinY;
            if (vWidth == 0 && vHeight == 0)
            {
                return aFallback();
            }
            return AppliedToEach(_ => new EWImmutablePoint(
                vWidth == 0 ? aBounds.x + aBounds.width / 2 : aBounds.x + (_.x - vMinX) * aBounds.width / vWidth,
                vHeight == 0 ? aBounds.y + aBounds.height / 2 : aBounds.y + (_.y - vMinY) * aBounds.height / vHeight));
        }

        public AreaBasedPolyline AppliedToEach(System.Func<EWImmutablePoint, EWImmutablePoint> aFunction)
        {
            return new AreaBasedPolyline(points.Select(aFunction).SelectMany(_ => new[] { _.x, _.y }).ToArray(), arrowSize, withEnds);
        }
    }

    /// <summary>
    /// Places text of a fixed size at a rectangle's origin.
    /// </summary>
    public class FixedSize : Locator
    {
        private readonly EWRectangle origin;
        private readonly float width;
        private readonly float height;

        public FixedSize(EWRectangle aOrigin, float aWidth, float aHeight)
        {
            origin = aOrigin;
            width = aWidth;
            height = aHeight;
        }

        /// <summary>
        /// The centre of the text box at the middle of the rectangle.
        /// </summary>
        public EWImmutablePoint Locate(Figure aOwner)
        {
            return new EWImmutablePoint(origin.CenterX, origin.CenterY);
        }
    }
}
