using System.IO;

namespace Meltetix.Common
{
	/// <summary>
	/// Small file helpers.
	/// </summary>
	public static class FileUtil
	{
		/// <summary>
		/// Opens the named file in the folder for writing, replacing what it held; the folder is
		/// made when it is missing.
		/// </summary>
		public static Stream OpenWriteFileStream(string aDirectory, string aName)
		{
			Directory.CreateDirectory(aDirectory);
			return File.Create(Path.Combine(aDirectory, aName));
		}
	}
}
