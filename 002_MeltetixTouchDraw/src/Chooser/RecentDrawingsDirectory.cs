/*
 * Presents the recent-drawings list as a read-only flat folder for the file chooser, with no
 * subfolders and one file per stored entry. Every listing goes through GetFilesAsync, which first
 * has the manager drop entries whose drawing can no longer be found and then returns the files it
 * still resolves. Creating, renaming and deleting are refused by returning null or false, so the
 * chooser never changes this folder itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalviZo;

namespace Meltetix.TouchDraw.Chooser
{
	public class RecentDrawingsDirectory : VirtualDirectory
	{
		readonly RecentDrawingsManager manager;

		/// <summary>
		/// The cast chooses the base constructor that takes a VFSDirectory, and null is passed as
		/// the parent.
		/// </summary>
		public RecentDrawingsDirectory(RecentDrawingsManager manager) : base((VFSDirectory)null)
		{
			this.manager = manager;
		}

		public override string Path => "";

		public override int DirectoryCount => 0;

		/// <summary>
		/// This counts the stored entries, so it can include drawings that are gone until
		/// GetFilesAsync has dropped them.
		/// </summary>
		public override int FileCount => manager.Count;

		public override bool IsLoaded => true;

		public override bool ReadOnly => false;

		public override bool IsRemote => false;

		public override int TotalCount => manager.Count;

		public override string Name => "Recent Drawings";

		/// <summary>
		/// The recent drawings, each in its own folder; entries whose drawing is gone are dropped
		/// first.
		/// </summary>
		public override Task<IEnumerable<VFSFile>> GetFilesAsync()
		{
			manager.ValidateEntries();
			return Task.FromResult<IEnumerable<VFSFile>>(manager.Files);
		}

		public override async Task<VFSFile> GetFileAsync(int fileIndex)
		{
			// Each call validates and resolves the whole list again; an index past the end makes
			// ElementAt throw ArgumentOutOfRangeException.
			return (await GetFilesAsync()).ElementAt(fileIndex);
		}

		public override Task<IEnumerable<VFSDirectory>> GetDirectoriesAsync()
		{
			return Task.FromResult(Enumerable.Empty<VFSDirectory>());
		}

		public override Task<VFSDirectory> GetDirectoryAsync(int directoryIndex)
		{
			// There are no subfolders, so any index is out of range.
			throw new ArgumentOutOfRangeException(nameof(directoryIndex));
		}

		/// <summary>
		/// Drawings are made in real folders only, so nothing is made here.
		/// </summary>
		public override Task<VFSFile> CreateFileAsync(string name)
		{
			return Task.FromResult<VFSFile>(null);
		}

		public override Task<VFSDirectory> CreateDirectoryAsync(string name)
		{
			return Task.FromResult<VFSDirectory>(null);
		}

		public override Task<bool> RenameAsync(string name)
		{
			return Task.FromResult(false);
		}

		protected override Task<bool> DeleteAsyncImpl()
		{
			return Task.FromResult(false);
		}
	}
}
