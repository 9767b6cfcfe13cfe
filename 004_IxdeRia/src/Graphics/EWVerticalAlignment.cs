namespace IxdeRia.Graphics
{
    /// <summary>
    /// Where text sits down its box.
    /// </summary>
    public enum EWVerticalAlignment
    {
        TOP,
        MIDDLE,
        BOTTOM
    }
}
