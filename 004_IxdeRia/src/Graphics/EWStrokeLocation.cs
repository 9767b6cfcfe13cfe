namespace IxdeRia.Graphics
{
    /// <summary>
    /// Where a stroke lies against the outline of a closed shape.
    /// </summary>
    public enum EWStrokeLocation
    {
        CENTER,
        INSIDE,
        OUTSIDE
    }
}
