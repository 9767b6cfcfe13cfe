namespace IxdeRia.Graphics
{
    /// <summary>
    /// Whether a shadow falls inside or outside the shape.
    /// </summary>
    public enum ShadowType
    {
        SHADOW_TYPE_INSIDE,
        SHADOW_TYPE_OUTSIDE
    }
}
