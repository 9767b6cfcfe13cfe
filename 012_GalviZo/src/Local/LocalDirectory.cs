using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace GalviZo.Local
{
    /// <summary>
    /// Implements a directory that refers to an actual directory on the local file system.
    /// </summary>
    public class LocalDirectory : AbstractDirectory
    {
        /// <summary>
        /// The backing <see cref="DirectoryInfo"/> object.
        /// </summary>
        private DirectoryInfo directoryInfo;

        /// <summary>
        /// A directory on the disk; the filters narrow the files listed (null lists all).
        /// </summary>
        public LocalDirectory(DirectoryInfo aDirectoryInfo, VFSDirectory aParentDirectory = null, string[] aFileFilters = null)
            : base(aParentDirectory, aFileFilters)
        {
            directoryInfo = aDirectoryInfo;
        }

        /// <summary>
        /// Whether or not this directory is remote.
        /// </summary>
        public override bool IsRemote { get { return false; } }

        /// <summary>
        /// The path to this directory.
        /// </summary>
        public override string Path { get { return directoryInfo.FullName; } }

        /// <summary>
        /// The name of this directory: the name it is shown under if one was set, else its name
        /// on the disk.
        /// </summary>
        public override string Name { get { return base.Name ?? directoryInfo.Name; } }

        /// <summary>
        /// The name of this directory on the disk.
        /// </summary>
        public override string LocalName { get { return directoryInfo.Name; } }

        /// <summary>
        /// Reads the subdirectories and files; a directory missing from the disk does not load.
        /// </summary>
        protected override Task<bool> LoadEntriesAsync(List<VFSDirectory> directoryList, List<VFSFile> fileList)
        {
            directoryInfo.Refresh();
            if (!directoryInfo.Exists)
                return Task.FromResult(false);
            foreach (DirectoryInfo vDirectory in directoryInfo.GetDirectories())
                directoryList.Add(new LocalDirectory(vDirectory, this, FileFilters));
            foreach (FileInfo vFile in directoryInfo.GetFiles())
                fileList.Add(new LocalFile(vFile, this));
            return Task.FromResult(true);
        }

        /// <summary>
        /// Creates an empty file; the result is null when the name is taken.
        /// </summary>
        public override async Task<VFSFile> CreateFileAsync(string name)
        {
            await LoadAsync();
            string vPath = System.IO.Path.Combine(directoryInfo.FullName, name);
            if (File.Exists(vPath) || Directory.Exists(vPath))
                return null;
            File.Create(vPath).Dispose();
            LocalFile vFile = new LocalFile(new FileInfo(vPath), this);
            InsertChild(vFile);
            NotifyChildUpdated(vFile, true);
            return vFile;
        }

        /// <summary>
        /// Creates a subdirectory; the result is null when the name is taken.
        /// </summary>
        public override async Task<VFSDirectory> CreateDirectoryAsync(string name)
        {
            await LoadAsync();
            string vPath = System.IO.Path.Combine(directoryInfo.FullName, name);
            if (File.Exists(vPath) || Directory.Exists(vPath))
                return null;
            LocalDirectory vDirectory = new LocalDirectory(Directory.CreateDirectory(vPath), this, FileFilters);
            InsertChild(vDirectory);
            NotifyChildUpdated(vDirectory, true);
            return vDirectory;
        }

        /// <summary>
        /// Renames the directory on the disk; false when the name is taken. Its entries are read
        /// again on the next listing, under the new path.
        /// </summary>
        public override Task<bool> RenameAsync(string name)
        {
            string vPath = System.IO.Path.Combine(directoryInfo.Parent.FullName, name);
            if (File.Exists(vPath) || Directory.Exists(vPath))
                return Task.FromResult(false);
            string vPreviousName = Name;
            directoryInfo.MoveTo(vPath);
            Unload();
            OnRenamed(vPreviousName);
            return Task.FromResult(true);
        }

        /// <summary>
        /// Deletes the directory with all its contents; false when it is not on the disk.
        /// </summary>
        protected override Task<bool> DeleteAsyncImpl()
        {
            directoryInfo.Refresh();
            if (!directoryInfo.Exists)
                return Task.FromResult(false);
            directoryInfo.Delete(true);
            return Task.FromResult(true);
        }
    }
}
