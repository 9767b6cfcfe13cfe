/*
 * Base for directories whose entries are read lazily: each listing getter awaits LoadAsync, which
 * has the subclass's LoadEntriesAsync fill fresh lists, swaps them in, filters files by extension
 * and sorts by name. Subdirectories, all files and the files that pass the filter sit in three
 * lists, which InsertChild, RemoveChild and SortChildren keep in step afterwards. A semaphore lets
 * one load run at a time. A null subdirectory list or a pending refresh marks the entries as
 * unread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace GalviZo
{
    public abstract class AbstractDirectory : VFSDirectory
    {
        public static readonly string DirectorySeparator;

        private readonly string[] fileFilters;

        /// <summary>
        /// One permit makes concurrent LoadAsync callers queue; a caller that waited then finds the
        /// lists set and returns without reading again.
        /// </summary>
        private readonly SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);

        protected List<VFSFile> files;
        /// <summary>
        /// Only files whose names pass Matches; FileCount, GetFileAsync and the file indexes from
        /// RemoveChild all refer to this list, not to files.
        /// </summary>
        protected List<VFSFile> filteredFiles;
        /// <summary>
        /// Filled only while LoadAsync runs, and set back to null in its finally block.
        /// </summary>
        protected List<VFSFile> loadFiles;

        protected List<VFSDirectory> loadSubdirectories;

        protected List<VFSDirectory> subdirectories;

        /// <summary>
        /// Set after a failed load so IsLoaded stays false and the next LoadAsync tries again, even
        /// though the lists are not null.
        /// </summary>
        protected bool waitingForRefresh;

        protected AbstractDirectory(string[] fileFilters)
        {
            this.fileFilters = fileFilters;
        }

        protected AbstractDirectory(VFSDirectory parentDirectory, string[] fileFilter) : base(parentDirectory)
        {
            fileFilters = fileFilter;
        }

        public override bool IsLoaded
        {
            get { return subdirectories != null && !waitingForRefresh; }
        }

        protected string[] FileFilters
        {
            get { return fileFilters; }
        }

        public override int DirectoryCount
        {
            // Gives zero while unloaded, so reading a count never starts a load.
            get { return IsLoaded ? subdirectories.Count : 0; }
        }

        public override int FileCount
        {
            get { return IsLoaded ? filteredFiles.Count : 0; }
        }

        public override async Task<IEnumerable<VFSDirectory>> GetDirectoriesAsync()
        {
            await LoadAsync();
            // ToList hands back a copy, so callers can't change the internal list and later
            // sorting doesn't move items under them.
            return subdirectories.ToList();
        }

        public override async Task<VFSDirectory> GetDirectoryAsync(int directoryIndex)
        {
            await LoadAsync();
            return subdirectories[directoryIndex];
        }

        public override async Task<IEnumerable<VFSFile>> GetFilesAsync()
        {
            await LoadAsync();
            return filteredFiles.ToList();
        }

        public override async Task<VFSFile> GetFileAsync(int fileIndex)
        {
            await LoadAsync();
            return filteredFiles[fileIndex];
        }

        protected abstract Task<bool> LoadEntriesAsync(List<VFSDirectory> directoryList, List<VFSFile> fileList);

        /// <summary>
        /// Loads the entries once, in name order, one load at a time; a failed load leaves the
        /// directory empty and waiting for the next listing to try again.
        /// </summary>
        protected async Task<bool> LoadAsync()
        {
            await semaphore.WaitAsync();
            try
            {
                // Checked only after the semaphore is taken, so a caller that waited behind
                // another load reuses that load's result.
                if (subdirectories != null && !waitingForRefresh)
                    return true;
                loadSubdirectories = new List<VFSDirectory>();
                loadFiles = new List<VFSFile>();
                bool vLoaded = await LoadEntriesAsync(loadSubdirectories, loadFiles);
                if (!vLoaded)
                {
                    // Throws away a partial read, so a failed load leaves empty lists rather than
                    // half of the entries.
                    loadSubdirectories.Clear();
                    loadFiles.Clear();
                }
                subdirectories = loadSubdirectories;
                files = loadFiles;
                // Filters once per load; InsertChild applies the same test to each single
                // addition.
                filteredFiles = files.Where(Matches).ToList();
                waitingForRefresh = !vLoaded;
                SortChildren();
                OnDirectoryRefreshed();
                return vLoaded;
            }
            finally
            {
                loadSubdirectories = null;
                loadFiles = null;
                semaphore.Release();
            }
        }

        /// <summary>
        /// Drops the loaded entries, so the next listing reads them again.
        /// </summary>
        protected void Unload()
        {
            subdirectories = null;
        }

        /// <summary>
        /// Adds a new entry to the loaded lists in name order.
        /// </summary>
        protected void InsertChild(VFSFile aChild)
        {
            VFSDirectory vDirectory = aChild as VFSDirectory;
            if (vDirectory != null)
                subdirectories.Add(vDirectory);
            else
            {
                files.Add(aChild);
                if (Matches(aChild))
                    filteredFiles.Add(aChild);
            }
            SortChildren();
        }

        protected override int RemoveChild(VFSFile aChild)
        {
            if (subdirectories == null)
                return -1;
            VFSDirectory vDirectory = aChild as VFSDirectory;
            if (vDirectory != null)
            {
                int vDirectoryIndex = subdirectories.IndexOf(vDirectory);
                subdirectories.Remove(vDirectory);
                return vDirectoryIndex;
            }
            // A file that fails the filter gives -1 here but is still taken out of files.
            int vIndex = filteredFiles.IndexOf(aChild);
            files.Remove(aChild);
            filteredFiles.Remove(aChild);
            return vIndex;
        }

        protected override void SortChildren()
        {
            if (subdirectories == null)
                return;
            subdirectories.Sort(VFSDirectoryNameComparer.INSTANCE);
            files.Sort(VFSFileNameComparer.INSTANCE);
            filteredFiles.Sort(VFSFileNameComparer.INSTANCE);
        }

        /// <summary>
        /// A file passes when there are no filters or its name ends as one of them does
        /// ("*.tdd", ".tdd").
        /// </summary>
        private bool Matches(VFSFile aFile)
        {
            // For example, the filter "*.tdd" trims to ".tdd", so "Plan.TDD" passes because case
            // is ignored, while "tdd.txt" fails.
            return fileFilters == null || fileFilters.Length == 0
                || fileFilters.Any(f => aFile.Name.EndsWith(f.TrimStart('*'), StringComparison.OrdinalIgnoreCase));
        }
    }
}
