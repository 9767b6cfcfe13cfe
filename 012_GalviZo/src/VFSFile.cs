using System;
using System.Collections.Generic;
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
        /// <summary>
        /// The <see cref="Type"/> of a file; <see cref="VFSDirectory.TYPE"/> is that of a directory.
        /// </summary>
        public const string TYPE = "file";

        #region Events
        /// <summary>
        /// The <see cref="FileRenamed"/> event.
        /// </summary>
        public event FileRenamed Renamed = delegate {};
        #endregion

        private VFSDirectory parentDirectory;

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
            this.parentDirectory = parentDirectory;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Only the file system's own classes may reassign the parent, so moving a file stays
        /// under the owning implementation's control.
        /// </summary>
        public VFSDirectory Parent { protected internal set { parentDirectory = value; } get { return parentDirectory; } }

        /// <summary>
        /// The parent's path and the name; a file without a parent has its name as path.
        /// </summary>
        public virtual string Path
        {
            get { return Parent == null ? Name : Parent.Path + VirtualDirectory.DirectorySeparator + Name; }
        }

        public virtual long Length { get; }

        public string NameWithoutExtension { get { return System.IO.Path.GetFileNameWithoutExtension(Name); } }

        public string Extension { get { return System.IO.Path.GetExtension(Name); } }

        /// <summary>
        /// The name shown for this file; setting it gives a file or folder a display name and
        /// leaves the stored entry alone (see <see cref="LocalName"/>).
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// The name of the stored entry itself.
        /// </summary>
        public virtual string LocalName { get { return Name; } }

        public bool IsDirectory { get { return this is VFSDirectory; } }

        public bool IsFile { get { return !IsDirectory; } }

        /// <summary>
        /// <see cref="TYPE"/> for a file, <see cref="VFSDirectory.TYPE"/> for a directory.
        /// </summary>
        public string Type { get { return IsDirectory ? VFSDirectory.TYPE : TYPE; } }

        /// <summary>
        /// The file on this device that holds this file's content; a local or in-memory file is
        /// its own.
        /// </summary>
        public virtual VFSFile LocalFile { get { return this; } }

        /// <summary>
        /// Values callers keep with the file, by key.
        /// </summary>
        public Dictionary<string, object> UserInfo { get; } = new Dictionary<string, object>();

        /// <summary>
        /// The template a new drawing in this file is made from, if any.
        /// </summary>
        public string TemplateData { get; set; }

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

        /// <summary>
        /// A link stands in a directory for a file kept elsewhere; a plain file is no link.
        /// </summary>
        public virtual bool IsLink()
        {
            return false;
        }

        /// <summary>
        /// Whether this is the file itself rather than a link to it.
        /// </summary>
        public bool IsOriginal()
        {
            return !IsLink();
        }

        /// <summary>
        /// Deletes the file and, when that succeeds, takes it out of its parent, which raises
        /// the parent's deleted event.
        /// </summary>
        public async Task<bool> DeleteAsync()
        {
            VFSDirectory vParent = Parent;
            if (!await DeleteAsyncImpl())
                return false;
            if (vParent != null)
                vParent.NotifyChildDeleted(this);
            return true;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Subclasses call this once a rename succeeded: raises <see cref="Renamed"/> and the
        /// parent's and the shared rename events.
        /// </summary>
        protected virtual void OnRenamed(string previousName)
        {
            Renamed(this, previousName);
            if (Parent != null)
                Parent.NotifyChildRenamed(this, previousName);
        }
        #endregion

        #region Asynchronous Methods
        /// <summary>
        /// Subclasses perform the actual removal and report success as the result.
        /// </summary>
        protected abstract Task<bool> DeleteAsyncImpl();
        #endregion
    }
}
