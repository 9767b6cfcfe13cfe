using System.IO;

namespace Meltetix.TouchDraw.Library
{
	public static class LibraryNameExtension
	{
		/// <summary>
		/// The name as a file may carry it: the characters a file name cannot hold are left out.
		/// </summary>
		public static string SanitizeLibraryName(this string aName)
		{
			return string.Concat(aName.Split(Path.GetInvalidFileNameChars())).Trim();
		}
	}
}
