/*
 * Declares a void callback signature whose one argument is a VFSDirectory.
 */
namespace GalviZo
{
	public delegate void DirectoryRefreshed(VFSDirectory file);
}
