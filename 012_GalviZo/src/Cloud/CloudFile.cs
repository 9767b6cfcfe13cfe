/*
 * Presents one cloud-drive entry as a virtual file. Name, length and dates are read from the
 * cached entry, and reading downloads the whole content into a read-only memory stream. Writing
 * collects bytes in a memory stream, which is handed to VFSStream together with an upload action.
 * That action sends the bytes to the drive under the same folder and name, then replaces the
 * cached entry with the one the drive returns, so later lengths and dates reflect the upload.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace GalviZo.Cloud
{
    /// <summary>
    /// A file of a cloud drive: read by downloading it, written by uploading what the stream
    /// held once it is closed.
    /// </summary>
    public class CloudFile : VFSFile
    {
        private readonly CloudDrive drive;
        private readonly CloudEntry folder;
        /// <summary>
        /// This field is not readonly because each upload swaps in the entry the drive returns.
        /// </summary>
        private CloudEntry entry;

        public CloudFile(CloudDrive aDrive, CloudEntry aFolder, CloudEntry aEntry, VFSDirectory aParentDirectory) : base(aParentDirectory)
        {
            drive = aDrive;
            folder = aFolder;
            entry = aEntry;
        }

        public override string Name { get { return entry.Name; } }

        public override long Length { get { return entry.Length; } }

        public override string DirectoryName { get { return Parent == null ? null : Parent.Path; } }

        public override DateTime CreationDate { get { return entry.Modified; } }

        public override DateTime ModifiedDate { get { return entry.Modified; } }

        public override async Task<Stream> GetInputStreamAsync()
        {
            return new MemoryStream(await drive.ReadAsync(entry).ConfigureAwait(false), false);
        }

        public override Task<Stream> GetOutputStreamAsync(bool notifyOnClose = true, Action<long> progressCallback = null)
        {
            MemoryStream vStream = new MemoryStream();
            // GetResult blocks until the write finishes, because an Action cannot be awaited.
            // ToArray still returns the written bytes even after the memory stream has been
            // closed.
            Action vUpload = () => entry = drive.WriteAsync(folder, entry.Name, entry, vStream.ToArray()).GetAwaiter().GetResult();
            return Task.FromResult<Stream>(new VFSStream(this, vStream, false, notifyOnClose, vUpload, progressCallback));
        }

        /// <summary>
        /// A cloud file keeps its name.
        /// </summary>
        public override Task<bool> RenameAsync(string name)
        {
            return Task.FromResult(false);
        }

        protected override async Task<bool> DeleteAsyncImpl()
        {
            await drive.DeleteAsync(entry).ConfigureAwait(false);
            return true;
        }
    }
}
