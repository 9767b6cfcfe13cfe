using IxdeRia.Graphics;

namespace Meltetix.Common.Support
{
    /// <summary>
    /// Helpers for handling touches.
    /// </summary>
    public static class TouchHelper
    {
        /// <summary>
        /// A new array of aSize new points, one per touch.
        /// </summary>
        public static EWPoint[] AppropriatePointArrayForSize(int aSize)
        {
            EWPoint[] vPoints = new EWPoint[aSize];
            for (int i = 0; i < aSize; i++)
            {
                vPoints[i] = new EWPoint();
            }
            return vPoints;
        }
    }
}
