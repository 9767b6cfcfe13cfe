using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace GalviZo
{
    /// <summary>
    /// Implements a directory that does not represent an actual directory on disk.
    /// </summary>
    public class VirtualDirectory : VFSDirectory
    {
        /// <summary>
        /// The collection of files.
        /// </summary>
        private readonly List<VFSFile> files = new List<VFSFile>();

        /// <summary>
        /// The name of this directory.
        /// </summary>
        private string name;

        /// <summary>
        /// The collection of subdirectories.
        /// </summary>
        private readonly List<VFSDirectory> subdirectories = new List<VFSDirectory>();

        /// <summary>
        /// The directory separator.
        /// </summary>
        public static string DirectorySeparator = "/";

        /// <summary>
        /// Run on each listing to refill the entries.
        /// </summary>
        private readonly List<Func<VFSDirectory, bool>> interceptors = new List<Func<VFSDirectory, bool>>();

        #region Constructors
        /// <summary>
        /// Instantiates a new instance of the <see cref="VirtualDirectory"/> class.
        /// </summary>
        /// 
        /// <param name="aName">
        /// The name of this directory.
        /// </param>
        public VirtualDirectory(string aName) : this(0, null, aName) { }

        /// <summary>
        /// Instantiates a new instance of the <see cref="VirtualDirectory"/> class.
        /// </summary>
        /// 
        /// <param name="parentDirectory">
        /// The parent directory.
        /// </param>
        public VirtualDirectory(VFSDirectory parentDirectory) { }

        /// <summary>
        /// Instantiates a new instance of the <see cref="VirtualDirectory"/> class.
        /// </summary>
        /// 
        /// <param name="aId">
        /// The caller's number for this directory.
        /// </param>
        /// 
        /// <param name="aParentDirectory">
        /// The parent directory, or null.
        /// </param>
        /// 
        /// <param name="aName">
        /// The name of this directory.
        /// </param>
        public VirtualDirectory(int aId, VFSDirectory aParentDirectory, string aName) : base(aParentDirectory)
        {
            Id = aId;
            name = aName;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Whether this directory is editable.
        /// </summary>
        public virtual bool Editable { get { return CanUserEditDirectory; } }

        /// <summary>
        /// Whether this directory is loaded; in memory it is, unless its owner says otherwise.
        /// </summary>
        public override bool IsLoaded { get; set; } = true;

        /// <summary>
        /// Whether this directory is remote.
        /// </summary>
        public override bool IsRemote { get; }

        /// <summary>
        /// The path to this directory.
        /// </summary>
        public override string Path { get { return Parent == null ? name : Parent.Path + DirectorySeparator + name; } }

        /// <summary>
        /// The name of this directory.
        /// </summary>
        public override string Name { get { return name; } set { name = value; } }

        /// <summary>
        /// The number of directories contained by this directory.
        /// </summary>
        public override int DirectoryCount { get { return subdirectories.Count; } }

        /// <summary>
        /// The number of files contained by this directory.
        /// </summary>
        public override int FileCount { get { return files.Count; } }

        /// <summary>
        /// Whether this directory is read only.
        /// </summary>
        public override bool ReadOnly { get; }

        /// <summary>
        /// The caller's number for this directory.
        /// </summary>
        public int Id { get; }

        /// <summary>
        /// The image shown for this directory.
        /// </summary>
        public string IconName { get; set; }
        #endregion

        /// <summary>
        /// Adds a directory.
        /// </summary>
        /// 
        /// <param name="aDirectory">
        /// The directory to add.
        /// </param>
        public void AddDirectory(VFSDirectory aDirectory)
        {
            Insert(subdirectories, aDirectory, VFSDirectoryNameComparer.INSTANCE);
        }

        /// <summary>
        /// Adds a file.
        /// </summary>
        /// 
        /// <param name="aFile">
        /// The file to add.
        /// </param>
        public void AddFile(VFSFile aFile)
        {
            Insert(files, aFile, VFSFileNameComparer.INSTANCE);
        }

        /// <summary>
        /// Removes every entry.
        /// </summary>
        public void Clear()
        {
            files.Clear();
            subdirectories.Clear();
        }

        /// <summary>
        /// Adds a function that refills this directory each time it is listed; the result says
        /// whether it loaded. An in-memory directory runs it in the call that lists it, so
        /// neither the key nor the thread flag changes how it runs.
        /// </summary>
        /// 
        /// <param name="aKey">
        /// The caller's key for the interceptor, or null.
        /// </param>
        /// 
        /// <param name="aInterceptor">
        /// The function that refills the directory.
        /// </param>
        /// 
        /// <param name="aOnMainThread">
        /// Whether the caller needs it run on the main thread.
        /// </param>
        public void AddInterceptor(object aKey, Func<VFSDirectory, bool> aInterceptor, bool aOnMainThread)
        {
            interceptors.Add(aInterceptor);
        }

        public override Task<IEnumerable<VFSDirectory>> GetDirectoriesAsync()
        {
            Intercept();
            return Task.FromResult<IEnumerable<VFSDirectory>>(subdirectories.ToList());
        }

        public override Task<VFSDirectory> GetDirectoryAsync(int directoryIndex)
        {
            return Task.FromResult(subdirectories[directoryIndex]);
        }

        public override Task<IEnumerable<VFSFile>> GetFilesAsync()
        {
            Intercept();
            return Task.FromResult<IEnumerable<VFSFile>>(files.ToList());
        }

        public override Task<VFSFile> GetFileAsync(int fileIndex)
        {
            return Task.FromResult(files[fileIndex]);
        }

        /// <summary>
        /// Creates an empty in-memory file; the result is null when the name is taken.
        /// </summary>
        public override Task<VFSFile> CreateFileAsync(string name)
        {
            if (IsTaken(name))
                return Task.FromResult<VFSFile>(null);
            VFSFile vFile = new VirtualFile(0, name, null);
            AddFile(vFile);
            return Task.FromResult(vFile);
        }

        /// <summary>
        /// Creates an in-memory subdirectory; the result is null when the name is taken.
        /// </summary>
        public override Task<VFSDirectory> CreateDirectoryAsync(string name)
        {
            if (IsTaken(name))
                return Task.FromResult<VFSDirectory>(null);
            VFSDirectory vDirectory = new VirtualDirectory(0, this, name);
            AddDirectory(vDirectory);
            return Task.FromResult(vDirectory);
        }

        /// <summary>
        /// Renames the directory; false when its parent holds the name already.
        /// </summary>
        public override Task<bool> RenameAsync(string name)
        {
            if (Parent != null && Parent.IndexOf(name) >= 0)
                return Task.FromResult(false);
            string vPreviousName = this.name;
            this.name = name;
            OnRenamed(vPreviousName);
            return Task.FromResult(true);
        }

        /// <summary>
        /// An in-memory directory goes with its entries once its parent lets it go; false when it
        /// is in no directory.
        /// </summary>
        protected override Task<bool> DeleteAsyncImpl()
        {
            return Task.FromResult(Parent != null);
        }

        protected override int RemoveChild(VFSFile aChild)
        {
            VFSDirectory vDirectory = aChild as VFSDirectory;
            int vIndex = vDirectory != null ? subdirectories.IndexOf(vDirectory) : files.IndexOf(aChild);
            if (vDirectory != null)
                subdirectories.Remove(vDirectory);
            else
                files.Remove(aChild);
            return vIndex;
        }

        protected override void SortChildren()
        {
            subdirectories.Sort(VFSDirectoryNameComparer.INSTANCE);
            files.Sort(VFSFileNameComparer.INSTANCE);
        }

        private bool IsTaken(string aName)
        {
            return files.Any(f => f.Name == aName) || subdirectories.Any(d => d.Name == aName);
        }

        /// <summary>
        /// Adds the entry in name order under this directory and raises the updated events.
        /// </summary>
        private void Insert<T>(List<T> aList, T aEntry, IComparer<T> aComparer) where T : VFSFile
        {
            aEntry.Parent = this;
            int vIndex = aList.BinarySearch(aEntry, aComparer);
            aList.Insert(vIndex < 0 ? ~vIndex : vIndex, aEntry);
            NotifyChildUpdated(aEntry, true);
        }

        private void Intercept()
        {
            if (interceptors.Count == 0)
                return;
            foreach (Func<VFSDirectory, bool> vInterceptor in interceptors)
                vInterceptor(this);
            OnDirectoryRefreshed();
        }
    }
}
