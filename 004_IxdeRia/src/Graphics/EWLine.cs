namespace IxdeRia.Graphics
{
    /// <summary>
    /// A mutable line segment from (x1, y1) to (x2, y2).
    /// </summary>
    public class EWLine
    {
        public float x1;
        public float y1;
        public float x2;
        public float y2;

        public EWLine()
        {
        }

        public EWLine(float aX1, float aY1, float aX2, float aY2)
        {
            x1 = aX1;
            y1 = aY1;
            x2 = aX2;
            y2 = aY2;
        }

        public EWRectangle Bounds
        {
            get { return EWRectangle.ContainingPoints(new EWImmutablePoint(x1, y1), new EWImmutablePoint(x2, y2)); }
        }
    }
}
