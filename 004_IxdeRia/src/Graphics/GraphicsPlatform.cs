namespace IxdeRia.Graphics
{
    /// <summary>
    /// What a platform supplies to the framework; it is registered with GraphicsPlaformRegistry.
    /// </summary>
    public interface GraphicsPlatform
    {
        /// <summary>
        /// Decodes image data (PNG, JPEG...) into an image; data that cannot be read gives a blank
        /// image.
        /// </summary>
        EWImage CreateImage(byte[] aData);
    }
}
