namespace IxdeRia.Graphics
{
    /// <summary>
    /// Where text sits across its box.
    /// </summary>
    public enum EWHorizontalAlignment
    {
        LEFT,
        CENTER,
        RIGHT
    }
}
