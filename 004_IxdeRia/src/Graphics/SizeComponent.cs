namespace IxdeRia.Graphics
{
    /// <summary>
    /// One of the two values of an EWSize.
    /// </summary>
    public enum SizeComponent
    {
        WIDTH,
        HEIGHT
    }
}
