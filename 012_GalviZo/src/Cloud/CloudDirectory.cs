using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace GalviZo.Cloud
{
    /// <summary>
    /// A folder of a cloud drive, listed, added to and deleted through the drive's service.
    /// </summary>
    public class CloudDirectory : AbstractDirectory
    {
        private readonly CloudDrive drive;
        private readonly CloudEntry entry;
        private readonly string location;

        /// <summary>
        /// A drive's top folder, shown under aName; its path is aLocation (the drive's address),
        /// wherever it is put.
        /// </summary>
        public CloudDirectory(CloudDrive aDrive, CloudEntry aEntry, string aName, string aLocation) : this(aDrive, aEntry, null)
        {
            Name = aName;
            location = aLocation;
        }

        public CloudDirectory(CloudDrive aDrive, CloudEntry aEntry, VFSDirectory aParentDirectory) : base(aParentDirectory, null)
        {
            drive = aDrive;
            entry = aEntry;
        }

        public override string Name { get { return base.Name ?? entry.Name; } }

        public override string Path { get { return location ?? Parent.Path + VirtualDirectory.DirectorySeparator + Name; } }

        public override bool IsRemote { get { return true; } }

        /// <summary>
        /// Reads the entries from the service, in the call as a local folder does (off the calling
        /// thread's context, so a caller may wait for it); a service that cannot be reached does
        /// not load.
        /// </summary>
        protected override Task<bool> LoadEntriesAsync(List<VFSDirectory> directoryList, List<VFSFile> fileList)
        {
            IList<CloudEntry> vEntries;
            try
            {
                vEntries = Task.Run(() => drive.ListAsync(entry)).GetAwaiter().GetResult();
            }
            catch (Exception)
            {
                return Task.FromResult(false);
            }
            foreach (CloudEntry vEntry in vEntries)
            {
                if (vEntry.IsDirectory)
                    directoryList.Add(new CloudDirectory(drive, vEntry, this));
                else
                    fileList.Add(new CloudFile(drive, entry, vEntry, this));
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// Reads the entries from the service again; false when it cannot be reached.
        /// </summary>
        public Task<bool> ReloadAsync()
        {
            Unload();
            return LoadAsync();
        }

        /// <summary>
        /// Stores an empty file; the result is null when the name is taken.
        /// </summary>
        public override async Task<VFSFile> CreateFileAsync(string name)
        {
            await LoadAsync().ConfigureAwait(false);
            if (IndexOf(name) >= 0)
                return null;
            CloudFile vFile = new CloudFile(drive, entry, await drive.WriteAsync(entry, name, null, new byte[0]).ConfigureAwait(false), this);
            InsertChild(vFile);
            NotifyChildUpdated(vFile, true);
            return vFile;
        }

        /// <summary>
        /// Makes a folder; the result is null when the name is taken.
        /// </summary>
        public override async Task<VFSDirectory> CreateDirectoryAsync(string name)
        {
            await LoadAsync().ConfigureAwait(false);
            if (IndexOf(name) >= 0)
                return null;
            CloudDirectory vDirectory = new CloudDirectory(drive, await drive.CreateFolderAsync(entry, name).ConfigureAwait(false), this);
            InsertChild(vDirectory);
            NotifyChildUpdated(vDirectory, true);
            return vDirectory;
        }

        /// <summary>
        /// A cloud folder keeps its name.
        /// </summary>
        public override Task<bool> RenameAsync(string name)
        {
            return Task.FromResult(false);
        }

        /// <summary>
        /// Deletes the folder with its contents on the service; a drive's top folder is not deleted.
        /// </summary>
        protected override async Task<bool> DeleteAsyncImpl()
        {
            if (location != null)
                return false;
            await drive.DeleteAsync(entry).ConfigureAwait(false);
            return true;
        }
    }
}
