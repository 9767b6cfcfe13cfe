namespace GalviZo
{
	/// <summary>
	/// Represents a method that is called when a directory is renamed.
	/// </summary>
	public delegate void DirectoryRenamed(VFSDirectory directory, string previousName);
}
