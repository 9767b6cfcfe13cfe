using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using Meltetix.Document;

using GalviZo.Local;

namespace GalviZo
{
    /// <summary>
    /// Abstract folder node in the virtual file system, with indexed and enumerable access to
    /// subfolders and files.
    /// </summary>
    public abstract class VFSDirectory : VFSFile
    {
        /// <summary>
        /// The <see cref="VFSFile.Type"/> of a directory.
        /// </summary>
        public new const string TYPE = "directory";

        public abstract override string Path { get; }
        public abstract int DirectoryCount { get; }
        public abstract int FileCount { get; }
        /// <summary>
        /// Whether the entries have been read; in-memory directories may be marked by their owner.
        /// </summary>
        public virtual bool IsLoaded { get; set; }

        /// <summary>
        /// Whether the entries live on another machine.
        /// </summary>
        public virtual bool IsRemote { get { return false; } }

        /// <summary>
        /// Whether entries may not be added, renamed or deleted.
        /// </summary>
        public virtual bool ReadOnly { get { return false; } }

        /// <summary>
        /// The number of subdirectories and files together.
        /// </summary>
        public virtual int TotalCount { get { return DirectoryCount + FileCount; } }

        /// <summary>
        /// Whether the user may add to and change this directory.
        /// </summary>
        public bool CanUserEditDirectory { get; set; }

        /// <summary>
        /// Whether the user may delete this directory.
        /// </summary>
        public bool CanUserDelete { get; set; }

        public abstract Task<IEnumerable<VFSDirectory>> GetDirectoriesAsync();
        /// <summary>
        /// Index is into the directory list, not the file list.
        /// </summary>
        public abstract Task<VFSDirectory> GetDirectoryAsync(int directoryIndex);
        public abstract Task<IEnumerable<VFSFile>> GetFilesAsync();
        public abstract Task<VFSFile> GetFileAsync(int fileIndex);
        public abstract Task<VFSFile> CreateFileAsync(string name);
        public abstract Task<VFSDirectory> CreateDirectoryAsync(string name);
        public abstract override Task<bool> RenameAsync(string name);
        /// <summary>
        /// Implemented by subclasses to carry out the actual delete.
        /// </summary>
        protected abstract override Task<bool> DeleteAsyncImpl();

        protected VFSDirectory() : base(null)
        {
        }

        /// <summary>
        /// Constructor for a folder nested under the given parent directory.
        /// </summary>
        protected VFSDirectory(VFSDirectory parentDirectory) : base(parentDirectory)
        {
        }

        /// <summary>
        /// The directories that stand for no folder on the disk, by name.
        /// </summary>
        public static readonly Dictionary<string, VFSDirectory> VirtualDirectories = new Dictionary<string, VFSDirectory>();

        /// <summary>
        /// Whether the entries are read, and where from.
        /// </summary>
        public virtual DataLoadedState Loaded
        {
            get { return IsLoaded ? (Cached ? DataLoadedState.LoadedFromCache : DataLoadedState.Loaded) : DataLoadedState.NotLoaded; }
        }

        /// <summary>
        /// Whether the entries were read from a copy kept on the device rather than from where they are.
        /// </summary>
        public virtual bool Cached { get { return false; } }

        /// <summary>
        /// When the entries were last brought up to date.
        /// </summary>
        public DateTime CacheTimestamp { get; private set; }

        public void UpdateCacheTimestamp()
        {
            CacheTimestamp = DateTime.Now;
        }

        /// <summary>
        /// Reads the folders and files again; true when they could be read. This folder reads them
        /// the same way whatever aFromCache says.
        /// </summary>
        public virtual async Task<bool> ReloadContents(bool aFromCache)
        {
            try
            {
                await GetDirectoriesAsync();
                await GetFilesAsync();
                return IsLoaded;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Lets go of the entries read.
        /// </summary>
        public virtual void Dispose()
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

        /// <summary>
        /// A directory on the disk shown under the given name, as the root of a tree.
        /// </summary>
        public static VFSDirectory CreateRoot(string aName, DirectoryInfo aDirectory)
        {
            return new LocalDirectory(aDirectory) { Name = aName };
        }

        /// <summary>
        /// The subdirectories followed by the files, each in name order; reading it loads the
        /// directory.
        /// </summary>
        public IList<VFSFile> Children
        {
            get
            {
                IEnumerable<VFSFile> vDirectories = GetDirectoriesAsync().GetAwaiter().GetResult();
                return vDirectories.Concat(GetFilesAsync().GetAwaiter().GetResult()).ToList();
            }
        }

        /// <summary>
        /// The entry at the given index of <see cref="Children"/>.
        /// </summary>
        public VFSFile this[int aIndex]
        {
            get { return Children[aIndex]; }
        }

        /// <summary>
        /// The index of the entry in <see cref="Children"/>, or -1.
        /// </summary>
        public int IndexOf(VFSFile aFile)
        {
            return Children.IndexOf(aFile);
        }

        /// <summary>
        /// The index of the first entry of that name in <see cref="Children"/>, or -1.
        /// </summary>
        public int IndexOf(string aName)
        {
            IList<VFSFile> vChildren = Children;
            for (int i = 0; i < vChildren.Count; i++)
                if (vChildren[i].Name == aName)
                    return i;
            return -1;
        }

        /// <summary>
        /// Deletes the entry from this directory.
        /// </summary>
        public virtual Task<bool> Remove(VFSFile aFile)
        {
            return aFile.DeleteAsync();
        }

        /// <summary>
        /// The file a link in this directory stands for; a plain file is its own original.
        /// </summary>
        public virtual Task<VFSFile> GetOriginal(VFSFile aFile)
        {
            return Task.FromResult(aFile);
        }

        /// <summary>
        /// Creates an empty file; with <see cref="ConflictOption.CreateNewWithSuffix"/> a taken
        /// name gets a number ("Name 2.ext"), else a taken name gives null.
        /// </summary>
        public VFSFile CreateChildFileFromFileName(string aName, ConflictOption aOption)
        {
            string vName = aName;
            if (aOption == ConflictOption.CreateNewWithSuffix)
            {
                string vBase = System.IO.Path.GetFileNameWithoutExtension(aName);
                string vExtension = System.IO.Path.GetExtension(aName);
                for (int i = 2; IndexOf(vName) >= 0; i++)
                    vName = vBase + " " + i + vExtension;
            }
            return CreateFileAsync(vName).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Copies the file into this directory under its name, handled as in
        /// <see cref="CreateChildFileFromFileName"/>.
        /// </summary>
        public VFSFile CreateChildFileFromFile(VFSFile aFile, ConflictOption aOption)
        {
            VFSFile vFile = CreateChildFileFromFileName(aFile.Name, aOption);
            if (vFile != null)
            {
                using (Stream vIn = aFile.GetInputStreamAsync().GetAwaiter().GetResult())
                using (Stream vOut = vFile.GetOutputStreamAsync().GetAwaiter().GetResult())
                    vIn.CopyTo(vOut);
            }
            return vFile;
        }

        #region VFSFile members a directory has no use for
        public override string DirectoryName { get { return Parent == null ? null : Parent.Path; } }

        public override DateTime CreationDate { get { return default(DateTime); } }

        public override DateTime ModifiedDate { get { return default(DateTime); } }

        /// <summary>
        /// A directory has no content of its own.
        /// </summary>
        public override Task<Stream> GetInputStreamAsync()
        {
            throw new NotSupportedException();
        }

        public override Task<Stream> GetOutputStreamAsync(bool notifyOnClose = true, Action<long> progressCallback = null)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region Raising the events
        /// <summary>
        /// Takes a deleted entry out of the lists and raises <see cref="FileDeleted"/> or
        /// <see cref="DirectoryDeleted"/> with its former index in its list.
        /// </summary>
        internal void NotifyChildDeleted(VFSFile aChild)
        {
            int vIndex = RemoveChild(aChild);
            aChild.Parent = null;
            VFSDirectory vDirectory = aChild as VFSDirectory;
            if (vDirectory != null)
            {
                if (DirectoryDeleted != null)
                    DirectoryDeleted(vDirectory, vIndex);
            }
            else if (FileDeleted != null)
                FileDeleted(aChild, vIndex);
        }

        /// <summary>
        /// Raises <see cref="FileUpdated"/> or <see cref="DirectoryUpdated"/> and the shared
        /// event for a new or rewritten entry.
        /// </summary>
        internal void NotifyChildUpdated(VFSFile aChild, bool aIsNew)
        {
            VFSDirectory vDirectory = aChild as VFSDirectory;
            if (vDirectory != null)
            {
                if (DirectoryUpdated != null)
                    DirectoryUpdated(vDirectory, aIsNew);
                VFSEvents.Instance.OnDirectoryUpdated(vDirectory, aIsNew);
            }
            else
            {
                if (FileUpdated != null)
                    FileUpdated(aChild, aIsNew);
                VFSEvents.Instance.OnFileUpdated(aChild, aIsNew);
            }
        }

        /// <summary>
        /// Puts a renamed entry back in name order and raises <see cref="FileRenamed"/> or
        /// <see cref="ChildDirectoryRenamed"/> and the shared event.
        /// </summary>
        internal void NotifyChildRenamed(VFSFile aChild, string aPreviousName)
        {
            SortChildren();
            VFSDirectory vDirectory = aChild as VFSDirectory;
            if (vDirectory != null)
            {
                if (ChildDirectoryRenamed != null)
                    ChildDirectoryRenamed(vDirectory, aPreviousName);
                VFSEvents.Instance.OnDirectoryRenamed(vDirectory, aPreviousName);
            }
            else
            {
                if (FileRenamed != null)
                    FileRenamed(aChild, aPreviousName);
                VFSEvents.Instance.OnFileRenamed(aChild, aPreviousName);
            }
        }

        protected override void OnRenamed(string previousName)
        {
            if (Renamed != null)
                Renamed(this, previousName);
            base.OnRenamed(previousName);
        }

        protected void OnDirectoryRefreshed()
        {
            if (DirectoryRefreshed != null)
                DirectoryRefreshed(this);
        }

        /// <summary>
        /// Takes the entry out of this directory's lists; the result is its index in its list,
        /// or -1.
        /// </summary>
        protected virtual int RemoveChild(VFSFile aChild)
        {
            return -1;
        }

        /// <summary>
        /// Puts the lists back in name order after a rename.
        /// </summary>
        protected virtual void SortChildren()
        {
        }
        #endregion
    }
}
