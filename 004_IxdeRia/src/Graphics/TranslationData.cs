namespace IxdeRia.Graphics
{
    /// <summary>
    /// Per-axis parameters for Geometry.TranslatePoint: (value - offset) * factor + origin.
    /// </summary>
    public class TranslationData
    {
        public float xFactor;
        public float xOffset;
        public float xOrigin;
        public float yFactor;
        public float yOffset;
        public float yOrigin;
    }
}
