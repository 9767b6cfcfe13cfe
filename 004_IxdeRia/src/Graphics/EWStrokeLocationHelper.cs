namespace IxdeRia.Graphics
{
    /// <summary>
    /// Converts stroke locations to and from the integers stored in drawings.
    /// </summary>
    public static class EWStrokeLocationHelper
    {
        public static int EWStrokeLocationToValue(EWStrokeLocation aLocation)
        {
            return (int)aLocation;
        }

        /// <summary>
        /// A value that names no location gives CENTER.
        /// </summary>
        public static EWStrokeLocation ValueToEWStrokeLocation(int aValue)
        {
            return aValue == (int)EWStrokeLocation.INSIDE || aValue == (int)EWStrokeLocation.OUTSIDE ? (EWStrokeLocation)aValue : EWStrokeLocation.CENTER;
        }
    }
}
