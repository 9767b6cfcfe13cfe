namespace IxdeRia.Graphics
{
    /// <summary>
    /// An image as its data and its size. Images are made by the registered GraphicsPlatform;
    /// the blank image has no data and no size.
    /// </summary>
    public class EWImage
    {
        public static readonly EWImage Blank = new EWImage(null, 0, 0, 1);

        private readonly byte[] imageData;
        private readonly int pixelWidth;
        private readonly int pixelHeight;
        private readonly float scale;

        /// <summary>
        /// aScale is the number of pixels per point, so Width is PixelWidth / aScale.
        /// </summary>
        public EWImage(byte[] aImageData, int aPixelWidth, int aPixelHeight, float aScale)
        {
            imageData = aImageData;
            pixelWidth = aPixelWidth;
            pixelHeight = aPixelHeight;
            scale = aScale;
        }

        /// <summary>
        /// Asks the registered platform to decode the data; null data gives null.
        /// </summary>
        public static EWImage Create(byte[] aImageData)
        {
            if (aImageData == null)
            {
                return null;
            }
            return GraphicsPlaformRegistry.Instance.CreateImage(aImageData);
        }

        public byte[] ImageData { get { return imageData; } }

        public bool IsBlank { get { return imageData == null || pixelWidth == 0 || pixelHeight == 0; } }

        public int PixelWidth { get { return pixelWidth; } }

        public int PixelHeight { get { return pixelHeight; } }

        public float Width { get { return pixelWidth / scale; } }

        public float Height { get { return pixelHeight / scale; } }

        public virtual void DrawInRect(EWCanvas aCanvas, EWRectangle aRectangle)
        {
            aCanvas.DrawImage(this, aRectangle.x, aRectangle.y, aRectangle.width, aRectangle.height);
        }

        /// <summary>
        /// aClip holds the x and y of each corner of the polygon to show. This base draws the
        /// whole image; a platform image that can clip overrides it.
        /// </summary>
        public virtual void DrawInRectWithClip(EWCanvas aCanvas, EWRectangle aRectangle, float[] aClip)
        {
            DrawInRect(aCanvas, aRectangle);
        }
    }
}
