using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    /// <summary>
    /// Maps points by a scale and then an offset. TransformPoint leaves its result in TargetPoint,
    /// which is reused by every call.
    /// </summary>
    public class TransformMapping
    {
        private readonly EWPoint targetPoint = new EWPoint();
        private float scale = 1;
        private float offsetX;
        private float offsetY;

        public EWPoint TargetPoint
        {
            get { return targetPoint; }
        }

        public void SetTransform(float aScale, float aOffsetX, float aOffsetY)
        {
            scale = aScale;
            offsetX = aOffsetX;
            offsetY = aOffsetY;
        }

        public void TransformPoint(float x, float y)
        {
            targetPoint.SetLocation(x * scale + offsetX, y * scale + offsetY);
        }

        /// <summary>
        /// The inverse mapping, into a new point.
        /// </summary>
        public EWPoint InverseTransformPoint(float x, float y)
        {
            return new EWPoint((x - offsetX) / scale, (y - offsetY) / scale);
        }
    }
}
