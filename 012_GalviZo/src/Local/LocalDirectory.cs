using System.IO;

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
        /// Whether or not this directory is remote.
        /// </summary>
        public override bool IsRemote { get; }

        /// <summary>
        /// The path to this directory.
        /// </summary>
        public override string Path { get; }

        /// <summary>
        /// The name of this directory.
        /// </summary>
        public override string Name { get; }
    }
}
