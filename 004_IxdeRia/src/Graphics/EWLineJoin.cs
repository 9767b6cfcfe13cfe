namespace IxdeRia.Graphics
{
    /// <summary>
    /// How the corners of a stroke are drawn.
    /// </summary>
    public enum EWLineJoin
    {
        MITER,
        ROUND,
        BEVEL
    }
}
