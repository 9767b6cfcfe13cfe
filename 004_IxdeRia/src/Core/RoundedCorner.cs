namespace IxdeRia.Core
{
    /// <summary>
    /// A figure with rounded corners.
    /// </summary>
    public interface RoundedCorner
    {
        float CornerRadius { get; set; }
    }
}
