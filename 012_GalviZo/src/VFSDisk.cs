namespace GalviZo
{
    /// <summary>
    /// A storage the virtual file system reads folders from: the device or a cloud drive.
    /// </summary>
    public abstract class VFSDisk
    {
        /// <summary>
        /// The storage's top folder.
        /// </summary>
        public abstract VFSDirectory ReadRootDirectory();
    }
}
