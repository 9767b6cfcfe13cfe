using System;

namespace IxdeRia.Graphics
{
    /// <summary>
    /// A mutable rectangle given by its top-left corner and its size. A rectangle with a negative
    /// width or height is empty: Union ignores it, and it contains and intersects nothing.
    /// </summary>
    public class EWRectangle
    {
        /// <summary>
        /// A zero-sized rectangle at the origin, shared by every caller.
        /// </summary>
        public static readonly EWRectangle EMPTY = new EWRectangle();

        public float x;
        public float y;
        public float width;
        public float height;

        public EWRectangle()
        {
        }

        public EWRectangle(float aX, float aY, float aWidth, float aHeight)
        {
            x = aX;
            y = aY;
            width = aWidth;
            height = aHeight;
        }

        public EWRectangle(EWRectangle aRectangle) : this(aRectangle.x, aRectangle.y, aRectangle.width, aRectangle.height)
        {
        }

        public EWRectangle(EWImmutablePoint aLocation, EWSize aSize) : this(aLocation.x, aLocation.y, aSize.Width, aSize.Height)
        {
        }

        /// <summary>
        /// An empty rectangle to grow with Union: the first union gives the other rectangle.
        /// </summary>
        public static EWRectangle Create()
        {
            return new EWRectangle(0, 0, -1, -1);
        }

        public static EWRectangle FromLTWH(float aLeft, float aTop, float aWidth, float aHeight)
        {
            return new EWRectangle(aLeft, aTop, aWidth, aHeight);
        }

        /// <summary>
        /// The smallest rectangle holding both points, whichever corners they are.
        /// </summary>
        public static EWRectangle ContainingPoints(EWImmutablePoint aPoint1, EWImmutablePoint aPoint2)
        {
            float vX = Math.Min(aPoint1.x, aPoint2.x);
            float vY = Math.Min(aPoint1.y, aPoint2.y);
            return new EWRectangle(vX, vY, Math.Max(aPoint1.x, aPoint2.x) - vX, Math.Max(aPoint1.y, aPoint2.y) - vY);
        }

        public bool IsEmpty { get { return width < 0 || height < 0; } }

        public float CenterX { get { return x + width / 2; } }

        public float CenterY { get { return y + height / 2; } }

        public EWPoint CenterPoint { get { return new EWPoint(CenterX, CenterY); } }

        public EWPoint Location { get { return new EWPoint(x, y); } }

        public EWSize Size { get { return new EWSize(width, height); } }

        public EWPoint TopLeft { get { return new EWPoint(x, y); } }

        public EWPoint TopRight { get { return new EWPoint(x + width, y); } }

        public EWPoint BottomLeft { get { return new EWPoint(x, y + height); } }

        public EWPoint BottomRight { get { return new EWPoint(x + width, y + height); } }

        public float getMaxX()
        {
            return x + width;
        }

        public float getMaxY()
        {
            return y + height;
        }

        public EWRectangle Clone()
        {
            return new EWRectangle(this);
        }

        /// <summary>
        /// Moves each side outwards: the left and right by dx, the top and bottom by dy.
        /// </summary>
        public void Grow(float dx, float dy)
        {
            x -= dx;
            y -= dy;
            width += 2 * dx;
            height += 2 * dy;
        }

        /// <summary>
        /// Keeps the corner at (x, y) and stretches the rectangle to aPoint, which may lie on
        /// either side of it.
        /// </summary>
        public void setTopRightPoint(EWImmutablePoint aPoint)
        {
            width = aPoint.x - x;
            height = aPoint.y - y;
        }

        /// <summary>
        /// Rectangles that only touch along an edge intersect.
        /// </summary>
        public bool IntersectsWith(EWRectangle aRectangle)
        {
            return !IsEmpty && !aRectangle.IsEmpty && aRectangle.x <= x + width && aRectangle.x + aRectangle.width >= x
                   && aRectangle.y <= y + height && aRectangle.y + aRectangle.height >= y;
        }

        /// <summary>
        /// A new rectangle holding both; this one is left as it is.
        /// </summary>
        public EWRectangle Union(EWRectangle aRectangle)
        {
            if (aRectangle.IsEmpty)
            {
                return Clone();
            }
            if (IsEmpty)
            {
                return aRectangle.Clone();
            }
            float vX = Math.Min(x, aRectangle.x);
            float vY = Math.Min(y, aRectangle.y);
            return new EWRectangle(vX, vY, Math.Max(getMaxX(), aRectangle.getMaxX()) - vX, Math.Max(getMaxY(), aRectangle.getMaxY()) - vY);
        }

        public override string ToString()
        {
            return "EWRectangle(" + x + ", " + y + ", " + width + ", " + height + ")";
        }
    }
}
