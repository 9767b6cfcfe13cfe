using System.Collections.Generic;
using Meltetix.Collections;
using Meltetix.Extensions;
using GalviZo;

namespace Meltetix.TouchDraw
{
	public partial class PathStringComparer : IComparer<string>
	{
		public PathStringComparer() { }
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

		public void ValidateEntries()
		{
		}

		public void FileEdited(VFSFile file)
		{
		}

		public void FileOpened(VFSFile aFile)
		{
		}

		/// <summary>
		/// Takes an index as well as the file being moved.
		/// </summary>
		public void FileMoved(VFSFile aFile, int aIndex)
		{
		}

		public void FileDeleted(VFSFile aFile)
		{
		}
	}
}
