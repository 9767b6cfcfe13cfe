namespace IxdeRia.Core
{
    /// <summary>
    /// A figure that can be mirrored.
    /// </summary>
    public interface Flippable
    {
        void FlipHorizontal();

        void FlipVertical();
    }
}
