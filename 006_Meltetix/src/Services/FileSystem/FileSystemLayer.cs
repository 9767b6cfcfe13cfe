namespace Meltetix.Services.FileSystem
{
	/// <summary>
	/// The file system of the device the application runs on.
	/// </summary>
	public abstract class FileSystemLayer
	{
		private static FileSystemLayer current = new MTFileSystemLayer();

		public static FileSystemLayer Current
		{
			get { return current; }
		}
	}
}
