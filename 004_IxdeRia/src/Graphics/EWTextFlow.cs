namespace IxdeRia.Graphics
{
    /// <summary>
    /// How text that does not fit its box is handled: CLIP_BOUNDS cuts it at the box.
    /// </summary>
    public enum EWTextFlow
    {
        CLIP_BOUNDS
    }
}
