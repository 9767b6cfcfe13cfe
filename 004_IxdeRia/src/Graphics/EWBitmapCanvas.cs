namespace IxdeRia.Graphics
{
    /// <summary>
    /// A canvas that draws into pixels and so can blur what it draws.
    /// </summary>
    public interface EWBitmapCanvas
    {
        void SetBlur(float aRadius);
    }
}
