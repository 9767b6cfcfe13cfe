namespace GalviZo
{
	/// <summary>
	/// Represents a method that is called when a file is renamed
	/// </summary>
	public delegate void FileRenamed(VFSFile file, string previousName);
}
