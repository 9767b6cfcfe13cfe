using System;
using System.Collections.Generic;
using System.IO;

namespace Meltetix.Common
{
	/// <summary>
	/// Small file helpers.
	/// </summary>
	public static class FileUtil
	{
		private static readonly string personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify);

		/// <summary>
		/// The folders a document handed to the app is looked for in, by name, in order: the
		/// user's drawings, then the inbox other apps hand files to.
		/// </summary>
		public static readonly IReadOnlyDictionary<string, string> LibraryStandardDirectories = new Dictionary<string, string> {
			{ "Drawings", Path.Combine(personal, "Drawings") },
			{ "Inbox", Path.Combine(personal, "Inbox") }
		};

		/// <summary>
		/// Writes the image as PNG; readers see the old file or the new one, never part of it.
		/// </summary>
		public static void SaveImageFile(string aPath, global::MonoTouch.UIKit.UIImage aImage)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(aPath));
			string vNew = aPath + "." + System.Guid.NewGuid().ToString("N");
			using (Stream vStream = File.Create(vNew))
				aImage.AsPNG().AsStream().CopyTo(vStream);
			File.Move(vNew, aPath, true);
		}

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
