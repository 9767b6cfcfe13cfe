using GalviZo;

namespace Meltetix.Cloud.FS
{
    /// <summary>
    /// A Google Drive account as a disk of the virtual file system.
    /// </summary>
    public class GoogleDriveCloudDisk : VFSDisk
    {
        /// <summary>
        /// The drive's top folder, empty until its contents are read from the drive.
        /// </summary>
        public override VFSDirectory ReadRootDirectory()
        {
            return new VirtualDirectory("Google Drive");
        }
    }
}
