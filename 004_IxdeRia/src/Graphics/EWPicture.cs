namespace IxdeRia.Graphics
{
    /// <summary>
    /// Base of the pictures a figure can hold, such as BinaryPicture.
    /// </summary>
    public abstract class EWPicture
    {
    }
}
