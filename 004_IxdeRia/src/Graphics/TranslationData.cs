namespace IxdeRia.Graphics
{
    /// <summary>
    /// Per-axis parameters for Geometry.TranslatePoint: (value - offset) * factor + origin; and a
    /// plain move by moveX and moveY.
    /// </summary>
    public class TranslationData
    {
        public float xFactor;
        public float xOffset;
        public float xOrigin;
        public float yFactor;
        public float yOffset;
        public float yOrigin;
        public float moveX;
        public float moveY;

        public TranslationData()
        {
        }

        public TranslationData(float aMoveX, float aMoveY)
        {
            moveX = aMoveX;
            moveY = aMoveY;
        }
    }
}
