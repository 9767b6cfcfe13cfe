namespace IxdeRia.Graphics
{
    /// <summary>
    /// An affine matrix: a point (x, y) maps to (m00 x + m01 y + m02, m10 x + m11 y + m12). A new
    /// transform is the identity.
    /// </summary>
    public class EWAffineTransform
    {
        public float m00 = 1;
        public float m10;
        public float m01;
        public float m11 = 1;
        public float m02;
        public float m12;

        public EWAffineTransform()
        {
        }

        public EWAffineTransform(float aM00, float aM10, float aM01, float aM11, float aM02, float aM12)
        {
            m00 = aM00;
            m10 = aM10;
            m01 = aM01;
            m11 = aM11;
            m02 = aM02;
            m12 = aM12;
        }

        public EWAffineTransform(EWAffineTransform aTransform)
            : this(aTransform.m00, aTransform.m10, aTransform.m01, aTransform.m11, aTransform.m02, aTransform.m12)
        {
        }

        /// <summary>
        /// Puts aTransform in front: the result maps a point through aTransform first, then through
        /// this transform as it was.
        /// </summary>
        public void concatenate(EWAffineTransform aTransform)
        {
            Set(Multiply(this, aTransform));
        }

        /// <summary>
        /// Puts aTransform behind: the result maps a point through this transform as it was, then
        /// through aTransform.
        /// </summary>
        public void preConcatenate(EWAffineTransform aTransform)
        {
            Set(Multiply(aTransform, this));
        }

        /// <summary>
        /// A new transform that maps through this one, then through aTransform.
        /// </summary>
        public EWAffineTransform Multiply(EWAffineTransform aTransform)
        {
            return Multiply(aTransform, this);
        }

        public EWAffineTransform Clone()
        {
            return new EWAffineTransform(this);
        }

        /// <summary>
        /// Replaces the translation and returns this transform.
        /// </summary>
        public EWAffineTransform SetTranslation(float aX, float aY)
        {
            m02 = aX;
            m12 = aY;
            return this;
        }

        /// <summary>
        /// The factor by which the transform scales areas.
        /// </summary>
        public float Determinant
        {
            get { return m00 * m11 - m01 * m10; }
        }

        /// <summary>
        /// The transform that undoes this one; a transform that squashes the plane to a line gives
        /// non-finite values.
        /// </summary>
        public EWAffineTransform CreateInverse()
        {
            float vDet = Determinant;
            return new EWAffineTransform(m11 / vDet, -m10 / vDet, -m01 / vDet, m00 / vDet,
                                         (m01 * m12 - m11 * m02) / vDet, (m10 * m02 - m00 * m12) / vDet);
        }

        /// <summary>
        /// Maps aPoint in place.
        /// </summary>
        public void Transform(EWPoint aPoint)
        {
            float vX = aPoint.x;
            aPoint.x = m00 * vX + m01 * aPoint.y + m02;
            aPoint.y = m10 * vX + m11 * aPoint.y + m12;
        }

        /// <summary>
        /// Maps aPoint in place as a distance: the translation is left out.
        /// </summary>
        public void DeltaTransform(EWPoint aPoint)
        {
            float vX = aPoint.x;
            aPoint.x = m00 * vX + m01 * aPoint.y;
            aPoint.y = m10 * vX + m11 * aPoint.y;
        }

        private static EWAffineTransform Multiply(EWAffineTransform aLeft, EWAffineTransform aRight)
        {
            return new EWAffineTransform(
                aLeft.m00 * aRight.m00 + aLeft.m01 * aRight.m10,
                aLeft.m10 * aRight.m00 + aLeft.m11 * aRight.m10,
                aLeft.m00 * aRight.m01 + aLeft.m01 * aRight.m11,
                aLeft.m10 * aRight.m01 + aLeft.m11 * aRight.m11,
                aLeft.m00 * aRight.m02 + aLeft.m01 * aRight.m12 + aLeft.m02,
                aLeft.m10 * aRight.m02 + aLeft.m11 * aRight.m12 + aLeft.m12);
        }

        private void Set(EWAffineTransform aTransform)
        {
            m00 = aTransform.m00;
            m10 = aTransform.m10;
            m01 = aTransform.m01;
            m11 = aTransform.m11;
            m02 = aTransform.m02;
            m12 = aTransform.m12;
        }
    }
}
