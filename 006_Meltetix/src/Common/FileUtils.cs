using System;
using System.Collections.Generic;
using System.IO;

namespace Meltetix.Common
{
	public static class FileUtils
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
	}
}
