using System.Collections.Generic;
using Meltetix.Collections;
using GalviZo;

namespace Meltetix.TouchDraw.Chooser
{
	/// <summary>
	/// Starred drawings backed by a persistent list, addressable by file, path or index.
	/// </summary>
	public class StarredDrawingsManager
	{
		readonly Dictionary<string, VFSFile> cache;
		readonly VFSDirectory documentsDirectory;
		readonly PersistentList favoritesList;

		public StarredDrawingsManager(VFSDirectory aDirectory, string aPath)
		{
			cache = new Dictionary<string, VFSFile>();
			documentsDirectory = aDirectory;
			// No size limit is set on the starred list.
			favoritesList = new PersistentList(aDirectory, aPath);
		}

		public int Count => favoritesList.Count;

		public void ValidateEntries()
		{
		}

		/// <summary>
		/// Toggle, add and remove come in overloads by file and by path.
		/// </summary>
		public void ToggleFile(VFSFile vItem)
		{
		}

		public void ToggleFile(string aPath)
		{
		}

		public void AddFile(VFSFile aFile)
		{
		}

		public void AddFile(string aPath)
		{
		}

		public void RemoveFile(VFSFile aFile)
		{
		}

		public void RemoveFile(string aPath)
		{
		}

		public void RemoveFile(int aIndex)
		{
		}
	}
}
