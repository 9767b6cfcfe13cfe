/*
 * Declares a public static class that has no members at all.
 */
namespace GalviZo
{
    public static class VFSFileExtensions
    {
    }
}
