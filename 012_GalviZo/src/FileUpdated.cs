namespace GalviZo
{
	/// <summary>
	/// Represents a method that is called when a file is updated.
	/// </summary>
	public delegate void FileUpdated(VFSFile file, bool isNew);
}
