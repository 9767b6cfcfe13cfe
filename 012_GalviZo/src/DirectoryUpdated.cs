namespace GalviZo
{
	/// <summary>
	/// Represents a method that is called when a directory is updated.
	/// </summary>
	public delegate void DirectoryUpdated(VFSDirectory directory, bool isNew);
}
