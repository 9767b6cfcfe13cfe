namespace IxdeRia.Graphics
{
    /// <summary>
    /// How the ends of an open stroke are drawn.
    /// </summary>
    public enum EWLineCap
    {
        BUTT,
        ROUND,
        SQUARE
    }
}
