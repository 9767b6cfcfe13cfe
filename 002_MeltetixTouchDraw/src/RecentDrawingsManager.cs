using System.Collections.Generic;
using Meltetix.Collections;
using Meltetix.Extensions;
using GalviZo;

namespace Meltetix.TouchDraw
{
	public partial class PathStringComparer : IComparer<string>
	{
		public PathStringComparer() { }

		/// <summary>
		/// Paths in the order of their text, ignoring case.
		/// </summary>
		public int Compare(string x, string y)
		{
			return string.Compare(x, y, System.StringComparison.OrdinalIgnoreCase);
		}
	}
}

namespace Meltetix.TouchDraw.Chooser
{
	/// <summary>
	/// Recent drawings backed by a persistent list capped at MaxEntries.
	/// </summary>
	public class RecentDrawingsManager
	{
		readonly Dictionary<string, VFSFile> cache;
		readonly VFSDirectory documentsDirectory;
		readonly PersistentList documentsList;
		int maxEntries;

		public RecentDrawingsManager(VFSDirectory aDirectory, string aPath)
		{
			cache = new Dictionary<string, VFSFile>();
			documentsDirectory = aDirectory;
			// maxEntries is still zero at this point, so the list starts capped at zero until
			// MaxEntries is set.
			documentsList = new PersistentList(aDirectory, aPath) { MaximumSize = maxEntries };
		}

		public int MaxEntries
		{
			set
			{
				maxEntries = value;
				// The cap is passed through to the persistent list each time it is set.
				documentsList.MaximumSize = maxEntries;
			}
		}

		public int Count => documentsList.Count;

		/// <summary>
		/// The recent drawings that are still among the documents, the latest first.
		/// </summary>
		public IList<VFSFile> Files
		{
			get
			{
				List<VFSFile> vFiles = new List<VFSFile>();
				foreach (string vPath in documentsList)
				{
					VFSFile vFile = Resolve(documentsDirectory, cache, vPath);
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
			for (int i = documentsList.Count - 1; i >= 0; i--)
				if (Resolve(documentsDirectory, cache, documentsList[i]) == null)
					documentsList.RemoveAt(i);
		}

		public void FileEdited(VFSFile file)
		{
			FileOpened(file);
		}

		/// <summary>
		/// The file goes to the top of the list; past the cap the oldest entry drops off.
		/// </summary>
		public void FileOpened(VFSFile aFile)
		{
			documentsList.Remove(Entry(aFile));
			cache[Entry(aFile)] = aFile;
			documentsList.Insert(0, Entry(aFile));
		}

		/// <summary>
		/// Takes an index as well as the file being moved.
		/// </summary>
		public void FileMoved(VFSFile aFile, int aIndex)
		{
			cache[Entry(aFile)] = aFile;
			documentsList[aIndex] = Entry(aFile);
		}

		public void FileDeleted(VFSFile aFile)
		{
			cache.Remove(Entry(aFile));
			documentsList.Remove(Entry(aFile));
		}

		/// <summary>
		/// The list names a file by its path among the documents, so it holds wherever the
		/// documents are kept.
		/// </summary>
		private string Entry(VFSFile aFile)
		{
			return Entry(documentsDirectory, aFile.Path);
		}

		internal static string Entry(VFSDirectory aDocuments, string aPath)
		{
			return System.IO.Path.IsPathRooted(aPath) ? System.IO.Path.GetRelativePath(aDocuments.Path, aPath) : aPath;
		}

		/// <summary>
		/// The file of the entry, known already or looked up among the documents; null when it is
		/// gone.
		/// </summary>
		internal static VFSFile Resolve(VFSDirectory aDocuments, Dictionary<string, VFSFile> aCache, string aPath)
		{
			VFSFile vFile;
			if (aCache.TryGetValue(aPath, out vFile) && vFile.Parent != null && Entry(aDocuments, vFile.Path) == aPath)
				return vFile;
			vFile = aDocuments.FindFile(System.IO.Path.Combine(aDocuments.Path, aPath));
			if (vFile == null)
				aCache.Remove(aPath);
			else
				aCache[aPath] = vFile;
			return vFile;
		}
	}
}
