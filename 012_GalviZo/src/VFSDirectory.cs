using System.Collections.Generic;
using System.Threading.Tasks;

namespace GalviZo
{
    /// <summary>
    /// Abstract folder node in the virtual file system, with indexed and enumerable access to
    /// subfolders and files.
    /// </summary>
    public abstract class VFSDirectory : VFSItem
    {
        private VFSDirectory parentDirectory;

        public abstract string Path { get; }
        public abstract int DirectoryCount { get; }
        public abstract int FileCount { get; }
        public abstract bool IsLoaded { get; }

        public abstract Task<IEnumerable<VFSDirectory>> GetDirectoriesAsync();
        /// <summary>
        /// Index is into the directory list, not the file list.
        /// </summary>
        public abstract Task<VFSDirectory> GetDirectoryAsync(int directoryIndex);
        public abstract Task<IEnumerable<VFSFile>> GetFilesAsync();
        public abstract Task<VFSFile> GetFileAsync(int fileIndex);
        public abstract Task<VFSFile> CreateFileAsync(string name);
        public abstract Task<VFSDirectory> CreateDirectoryAsync(string name);
        public abstract Task<bool> RenameAsync(string name);
        /// <summary>
        /// Implemented by subclasses to carry out the actual delete.
        /// </summary>
        protected abstract Task<bool> DeleteAsyncImpl();

        protected VFSDirectory()
        {
        }

        /// <summary>
        /// Constructor for a folder nested under the given parent directory.
        /// </summary>
        protected VFSDirectory(VFSDirectory parentDirectory)
        {
        }

        public event FileDeleted FileDeleted;
        public event FileRenamed FileRenamed;
        public event FileUpdated FileUpdated;
        public event DirectoryDeleted DirectoryDeleted;
        public event DirectoryUpdated DirectoryUpdated;
        /// <summary>
        /// Raised when a child folder is renamed, while Renamed is raised when this folder itself
        /// is renamed.
        /// </summary>
        public event DirectoryRenamed ChildDirectoryRenamed;
        public event DirectoryRenamed Renamed;
        public event DirectoryRefreshed DirectoryRefreshed;
    }
}
