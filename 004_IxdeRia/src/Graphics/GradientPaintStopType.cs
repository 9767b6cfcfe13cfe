namespace IxdeRia.Graphics
{
    /// <summary>
    /// What a gradient paints beyond its first or last stop: nothing, or that stop's colour.
    /// </summary>
    public enum GradientPaintStopType
    {
        NONE,
        EXTEND
    }
}
