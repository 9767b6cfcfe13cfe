namespace IxdeRia.Graphics
{
    /// <summary>
    /// A point in double precision.
    /// </summary>
    public class EWPointDouble
    {
        public double x;
        public double y;

        public EWPointDouble(double aX, double aY)
        {
            x = aX;
            y = aY;
        }
    }
}
