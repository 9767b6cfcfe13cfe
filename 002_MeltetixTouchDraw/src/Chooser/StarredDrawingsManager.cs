/*
 * Keeps a persisted list of starred drawings as paths relative to the documents folder, along with
 * a cache of the files already resolved. Both Entry and Resolve are delegated to
 * RecentDrawingsManager, so both lists name and find files the same way.
 */
using System.Collections.Generic;
using Meltetix.Collections;
using GalviZo;

namespace Meltetix.TouchDraw.Chooser
{
	public class StarredDrawingsManager
	{
		/// <summary>
		/// Maps each entry to its file; Resolve only trusts a cached file that still has a parent
		/// and whose path still gives the same entry, and otherwise looks it up again.
		/// </summary>
		readonly Dictionary<string, VFSFile> cache;
		readonly VFSDirectory documentsDirectory;
		readonly PersistentList favoritesList;

		public StarredDrawingsManager(VFSDirectory aDirectory, string aPath)
		{
			cache = new Dictionary<string, VFSFile>();
			documentsDirectory = aDirectory;
			// The starred list is stored in aDirectory under aPath.
			favoritesList = new PersistentList(aDirectory, aPath);
		}

		public int Count => favoritesList.Count;

		/// <summary>
		/// The starred drawings that are still among the documents, in the order starred.
		/// </summary>
		public IList<VFSFile> Files
		{
			get
			{
				List<VFSFile> vFiles = new List<VFSFile>();
				foreach (string vPath in favoritesList)
				{
					VFSFile vFile = Resolve(vPath);
					if (vFile != null)
						vFiles.Add(vFile);
				}
				return vFiles;
			}
		}

		/// <summary>
		/// Drops the entries whose drawing is gone.
		/// </summary>
		public void ValidateEntries()
		{
			// The loop runs backwards so that RemoveAt does not shift the entries it has not
			// checked yet.
			for (int i = favoritesList.Count - 1; i >= 0; i--)
				if (Resolve(favoritesList[i]) == null)
					favoritesList.RemoveAt(i);
		}

		public void ToggleFile(VFSFile vItem)
		{
			ToggleFile(vItem.Path);
		}

		public void ToggleFile(string aPath)
		{
			if (favoritesList.Contains(Entry(aPath)))
				RemoveFile(aPath);
			else
				AddFile(aPath);
		}

		public void AddFile(VFSFile aFile)
		{
			// The cache is filled first, so the new entry resolves to this file without a lookup.
			cache[Entry(aFile)] = aFile;
			AddFile(aFile.Path);
		}

		public void AddFile(string aPath)
		{
			// Starring the same path twice keeps a single entry.
			if (!favoritesList.Contains(Entry(aPath)))
				favoritesList.Add(Entry(aPath));
		}

		public void RemoveFile(VFSFile aFile)
		{
			RemoveFile(aFile.Path);
		}

		public void RemoveFile(string aPath)
		{
			// For example, with documents at "/docs", the path "/docs/a/b.tdd" and the entry
			// "a/b.tdd" both remove the entry "a/b.tdd".
			cache.Remove(Entry(aPath));
			favoritesList.Remove(Entry(aPath));
		}

		public void RemoveFile(int aIndex)
		{
			// The stored entry is already relative, so Entry returns it unchanged.
			RemoveFile(favoritesList[aIndex]);
		}

		/// <summary>
		/// Entries are named and looked up as the recent drawings' are.
		/// </summary>
		private string Entry(VFSFile aFile)
		{
			return Entry(aFile.Path);
		}

		private string Entry(string aPath)
		{
			return RecentDrawingsManager.Entry(documentsDirectory, aPath);
		}

		private VFSFile Resolve(string aPath)
		{
			return RecentDrawingsManager.Resolve(documentsDirectory, cache, aPath);
		}
	}
}
