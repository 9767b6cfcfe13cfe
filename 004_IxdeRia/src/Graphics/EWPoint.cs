namespace IxdeRia.Graphics
{
    /// <summary>
    /// Mutable point: setters, SetLocation and Move change this instance, so every holder of the
    /// same reference sees the change.
    /// </summary>
    public class EWPoint : EWImmutablePoint
    {
        private float x;
        private float y;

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
            SetLocation(aPoint.X, aPoint.Y);
        }
        public float X { get { return x; } set { x = value; } }

        public float Y { get { return y; } set { y = value; } }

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
