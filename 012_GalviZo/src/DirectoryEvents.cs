namespace GalviZo
{
	/// <summary>
	/// Represents a method that is called when a directory is deleted.
	/// </summary>
	public delegate void DirectoryDeleted(VFSDirectory file, int index);
}
