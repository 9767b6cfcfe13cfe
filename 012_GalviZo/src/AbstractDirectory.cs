using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace GalviZo
{
    /// <summary>
    /// Base for directories whose entries come from LoadEntriesAsync and whose files may be
    /// narrowed by the filters passed at construction.
    /// </summary>
    public abstract class AbstractDirectory : VFSDirectory
    {
        public static readonly string DirectorySeparator;

        private readonly string[] fileFilters;

        private readonly SemaphoreSlim semaphore;

        protected List<VFSFile> files;
        protected List<VFSFile> filteredFiles;
        protected List<VFSFile> loadFiles;

        protected List<VFSDirectory> loadSubdirectories;

        protected List<VFSDirectory> subdirectories;

        protected bool waitingForRefresh;

        /// <summary>
        /// Constructor for a directory with no parent.
        /// </summary>
        protected AbstractDirectory(string[] fileFilters)
        {
        }

        protected AbstractDirectory(VFSDirectory parentDirectory, string[] fileFilter)
        {
        }

        public override bool IsLoaded
        {
            get;
        }

        protected string[] FileFilters
        {
            get;
        }

        /// <summary>
        /// Fills the two given lists with the loaded subfolders and files; the result reports
        /// whether loading succeeded.
        /// </summary>
        protected abstract Task<bool> LoadEntriesAsync(List<VFSDirectory> directoryList, List<VFSFile> fileList);
    }
}
