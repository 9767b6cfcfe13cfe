namespace IxdeRia.Graphics
{
    /// <summary>
    /// The kind of an EWPaint; the values are stored as integers in drawings.
    /// </summary>
    public enum EWPaintType
    {
        PAINT_TYPE_NULL,
        PAINT_TYPE_COLOR,
        PAINT_TYPE_GRADIENT
    }
}
