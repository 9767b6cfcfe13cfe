namespace GalviZo
{
	/// <summary>
	/// Represents a method that is called when a file is deleted.
	/// </summary>
	public delegate void FileDeleted(VFSFile file, int index);
}
