namespace IxdeRia.Core
{
    /// <summary>
    /// A figure drawn with an opacity from 0 (invisible) to 1.
    /// </summary>
    public interface Opaque
    {
        float Opacity { get; set; }

        void InvalidateBackground();
    }
}
