using System;

namespace IxdeRia.Graphics
{
    /// <summary>
    /// A point that cannot be changed through this type; the subclass EWPoint adds setters.
    /// </summary>
    public class EWImmutablePoint
    {
        public EWImmutablePoint(float aX, float aY)
        {
            x = aX;
            y = aY;
        }

        public EWImmutablePoint(EWImmutablePoint aPoint) : this(aPoint.x, aPoint.y)
        {
        }

        protected EWImmutablePoint()
        {
        }

        public float x { get; protected set; }

        public float y { get; protected set; }

        public float GetDistanceTo(EWImmutablePoint aPoint)
        {
            float vDx = aPoint.x - x;
            float vDy = aPoint.y - y;
            return (float)Math.Sqrt(vDx * vDx + vDy * vDy);
        }

        /// <summary>
        /// A new point moved by dx and dy; this one is left as it is.
        /// </summary>
        public EWPoint Translated(float dx, float dy)
        {
            return new EWPoint(x + dx, y + dy);
        }

        /// <summary>
        /// The offset from aPoint2 to aPoint1.
        /// </summary>
        public static EWPoint operator -(EWImmutablePoint aPoint1, EWImmutablePoint aPoint2)
        {
            return new EWPoint(aPoint1.x - aPoint2.x, aPoint1.y - aPoint2.y);
        }

        public EWPoint DeepClone()
        {
            return new EWPoint(x, y);
        }

        /// <summary>
        /// Two points are equal when both coordinates are.
        /// </summary>
        public override bool Equals(object aOther)
        {
            EWImmutablePoint vOther = aOther as EWImmutablePoint;
            return vOther != null && vOther.x == x && vOther.y == y;
        }

        public override int GetHashCode()
        {
            return x.GetHashCode() * 31 + y.GetHashCode();
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ")";
        }
    }
}
