/*
 * A static class for EWPicture extension methods; it holds no members.
 */
namespace IxdeRia.Graphics
{
    public static class EWPictureExtensions
    {
    }
}
