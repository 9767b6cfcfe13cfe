using System;
using System.Collections.Generic;
using System.IO;

namespace Meltetix.Services.FileSystem
{
	/// <summary>
	/// The iOS file system: the application's standard folders, made when they are first needed
	/// and remembered as made until the cache is flushed.
	/// </summary>
	public class MTFileSystemLayer : FileSystemLayer
	{
		private readonly HashSet<string> loadedDirectories = new HashSet<string>();

		public string ApplicationDataDirectory
		{
			get { return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify); }
		}

		/// <summary>
		/// Makes sure the standard folder is there, making it when it is not known to be.
		/// </summary>
		public void NotifyWhenStandardDirectoryLoaded(string aPath)
		{
			lock (loadedDirectories) {
				if (loadedDirectories.Add(aPath))
					Directory.CreateDirectory(aPath);
			}
		}

		/// <summary>
		/// Forgets which standard folders inside the folder were made, so that they are checked
		/// on disk again.
		/// </summary>
		public void FlushCache(string aPath)
		{
			lock (loadedDirectories)
				loadedDirectories.RemoveWhere(vPath => vPath.StartsWith(aPath, StringComparison.Ordinal));
		}
	}
}
