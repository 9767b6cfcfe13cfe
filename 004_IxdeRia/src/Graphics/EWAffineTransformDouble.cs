namespace IxdeRia.Graphics
{
    /// <summary>
    /// An EWAffineTransform in double precision, for mapping path coordinates; null stands for the
    /// identity.
    /// </summary>
    public class EWAffineTransformDouble
    {
        private readonly double m00 = 1, m10, m01, m11 = 1, m02, m12;

        public EWAffineTransformDouble(EWAffineTransform aTransform)
        {
            if (aTransform != null)
            {
                m00 = aTransform.m00;
                m10 = aTransform.m10;
                m01 = aTransform.m01;
                m11 = aTransform.m11;
                m02 = aTransform.m02;
                m12 = aTransform.m12;
            }
        }

        /// <summary>
        /// Maps the first aNumPoints x, y pairs of aCoords in place.
        /// </summary>
        public void Transform(double[] aCoords, int aNumPoints)
        {
            for (int i = 0; i < aNumPoints * 2; i += 2)
            {
                double vX = aCoords[i];
                aCoords[i] = m00 * vX + m01 * aCoords[i + 1] + m02;
                aCoords[i + 1] = m10 * vX + m11 * aCoords[i + 1] + m12;
            }
        }
    }
}
