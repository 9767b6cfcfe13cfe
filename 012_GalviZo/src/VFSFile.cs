using System;
using System.IO;
using System.Threading.Tasks;

using GalviZo.Local;

namespace GalviZo
{
    /// <summary>
    /// Base for every file in the virtual file system; local and in-memory folders share this
    /// model.
    /// </summary>
    public abstract class VFSFile : VFSItem
    {
        #region Events
        /// <summary>
        /// The <see cref="FileRenamed"/> event.
        /// </summary>
        public event FileRenamed Renamed = delegate {};
        #endregion

        #pragma warning disable 0169
        private VFSDirectory parentDirectory;
        #pragma warning restore 0169

        #region Constructors
        /// <summary>
        /// Instantiates a new instance of the <see cref="VFSFile"/> class.
        /// </summary>
        /// 
        /// <param name="parentDirectory">
        /// The parent directory of the file.
        /// </param>
        protected VFSFile(VFSDirectory parentDirectory)
        {
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Only subclasses may reassign the parent, so moving a file stays under the owning
        /// implementation's control.
        /// </summary>
        public VFSDirectory ParentDirectory { protected set; get; }

        public virtual string Path { get; }

        public virtual long Length { get; }

        public string NameWithoutExtension { get; }

        public string Extension { get; }

        public virtual string Name { get; }

        public bool IsDirectory { get; }

        public bool IsFile { get; }

        public abstract string DirectoryName { get; }

        public abstract DateTime CreationDate { get; }

        public abstract DateTime ModifiedDate { get; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns a stream for reading the file's current contents.
        /// </summary>
        public abstract Task<Stream> GetInputStreamAsync();

        /// <param name="progressCallback">
        /// The progress callback.
        /// </param>
        /// 
        /// <param name="notifyOnClose">
        /// A flag indicating whether to notify other parties when the stream is closed.
        /// </param>
        public abstract Task<Stream> GetOutputStreamAsync(bool notifyOnClose = true, Action<long> progressCallback = null);

        /// <param name="name">
        /// The new name of the file.
        /// </param>
        public abstract Task<bool> RenameAsync(string name);
        #endregion

        #region Asynchronous Methods
        /// <summary>
        /// Subclasses perform the actual removal and report success as the result.
        /// </summary>
        protected abstract Task<bool> DeleteAsyncImpl();
        #endregion
    }
}
