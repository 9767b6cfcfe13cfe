using System;
using System.IO;
using System.Threading.Tasks;

namespace GalviZo
{
    /// <summary>
    /// Implements a file kept in memory rather than on a disk.
    /// </summary>
    public class VirtualFile : VFSFile
    {
        /// <summary>
        /// What the file holds: its bytes once written through a stream.
        /// </summary>
        private object content;

        private readonly DateTime creationDate = DateTime.Now;

        private DateTime modifiedDate = DateTime.Now;

        /// <summary>
        /// Instantiates a new instance of the <see cref="VirtualFile"/> class.
        /// </summary>
        /// 
        /// <param name="aId">
        /// The caller's number for this file.
        /// </param>
        /// 
        /// <param name="aName">
        /// The name of this file.
        /// </param>
        /// 
        /// <param name="aContent">
        /// What the file holds, or null for an empty file.
        /// </param>
        public VirtualFile(int aId, string aName, object aContent) : base(null)
        {
            Id = aId;
            Name = aName;
            content = aContent;
        }

        /// <summary>
        /// The caller's number for this file.
        /// </summary>
        public int Id { get; }

        /// <summary>
        /// What the file holds.
        /// </summary>
        public object Content { get { return content; } }

        public override long Length { get { return Bytes.Length; } }

        public override string DirectoryName { get { return Parent == null ? null : Parent.Path; } }

        public override DateTime CreationDate { get { return creationDate; } }

        public override DateTime ModifiedDate { get { return modifiedDate; } }

        /// <summary>
        /// The bytes written to the file; none while it holds anything else.
        /// </summary>
        private byte[] Bytes { get { return content as byte[] ?? new byte[0]; } }

        public override Task<Stream> GetInputStreamAsync()
        {
            return Task.FromResult<Stream>(new MemoryStream(Bytes, false));
        }

        /// <summary>
        /// Replaces the content with what is written, once the stream is closed.
        /// </summary>
        public override Task<Stream> GetOutputStreamAsync(bool notifyOnClose = true, Action<long> progressCallback = null)
        {
            MemoryStream vStream = new MemoryStream();
            Action vUpdated = () => { content = vStream.ToArray(); modifiedDate = DateTime.Now; };
            return Task.FromResult<Stream>(new VFSStream(this, vStream, false, notifyOnClose, vUpdated, progressCallback));
        }

        /// <summary>
        /// Renames the file; false when its directory holds the name already.
        /// </summary>
        public override Task<bool> RenameAsync(string name)
        {
            if (Parent != null && Parent.IndexOf(name) >= 0)
                return Task.FromResult(false);
            string vPreviousName = Name;
            Name = name;
            OnRenamed(vPreviousName);
            return Task.FromResult(true);
        }

        /// <summary>
        /// An in-memory file goes once its directory lets it go; false when it is in none.
        /// </summary>
        protected override Task<bool> DeleteAsyncImpl()
        {
            return Task.FromResult(Parent != null);
        }
    }
}
