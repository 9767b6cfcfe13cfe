namespace IxdeRia.Graphics
{
    /// <summary>
    /// Mutable point: setters, SetLocation and Move change this instance, so every holder of the
    /// same reference sees the change.
    /// </summary>
    public class EWPoint : EWImmutablePoint
    {
        /// <summary>
        /// Marks a point that is not set; callers compare against this instance by reference.
        /// </summary>
        public static readonly EWPoint Undefined = new EWPoint(float.NaN, float.NaN);

        public EWPoint()
        {
        }

        public EWPoint(float aX, float aY)
        {
            SetLocation(aX, aY);
        }

        /// <summary>
        /// Copies the coordinates once; later changes to aPoint do not reach this point.
        /// </summary>
        public EWPoint(EWImmutablePoint aPoint)
        {
            SetLocation(aPoint.x, aPoint.y);
        }
        public new float x { get { return base.x; } set { base.x = value; } }

        public new float y { get { return base.y; } set { base.y = value; } }

        public void SetLocation(float aX, float aY)
        {
            x = aX;
            y = aY;
        }

        public void SetLocation(EWPoint aPoint)
        {
            x = aPoint.x;
            y = aPoint.y;
        }

        public void Move(float dx, float dy)
        {
            x += dx;
            y += dy;
        }
        
        /// <summary>
        /// Rounds both coordinates to a multiple of d. For d = 10, x = 23 becomes 28 - 8 = 20 and x
        /// = 25 becomes 30 - 0 = 30. d must not be zero, since float % 0 yields NaN.
        /// </summary>
        public void RoundToNearest(float d)
        {
            // add d / 2 and subtract remainder after dividing by d
            x += d / 2;
            x -= x % d;
            y += d / 2;
            y -= y % d;
        }
    }
}
