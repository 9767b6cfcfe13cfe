using System.Collections.Generic;
using System.IO;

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
        private readonly string name;

        /// <summary>
        /// The collection of subdirectories.
        /// </summary>
        private readonly List<VFSDirectory> subdirectories = new List<VFSDirectory>();

        /// <summary>
        /// The directory separator.
        /// </summary>
        public static string DirectorySeparator;

        #region Constructors
        /// <summary>
        /// Instantiates a new instance of the <see cref="VirtualDirectory"/> class.
        /// </summary>
        /// 
        /// <param name="aName">
        /// The name of this directory.
        /// </param>
        public VirtualDirectory(string aName) { }

        /// <summary>
        /// Instantiates a new instance of the <see cref="VirtualDirectory"/> class.
        /// </summary>
        /// 
        /// <param name="parentDirectory">
        /// The parent directory.
        /// </param>
        public VirtualDirectory(VFSDirectory parentDirectory) { }
        #endregion

        #region Properties
        /// <summary>
        /// Whether this directory is editable.
        /// </summary>
        public virtual bool Editable { get; }

        /// <summary>
        /// Whether this directory is loaded.
        /// </summary>
        public override bool IsLoaded { get; }

        /// <summary>
        /// Whether this directory is remote.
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

        /// <summary>
        /// The number of directories contained by this directory.
        /// </summary>
        public override int DirectoryCount { get; }

        /// <summary>
        /// The number of files contained by this directory.
        /// </summary>
        public override int FileCount { get; }

        /// <summary>
        /// Whether this directory is read only.
        /// </summary>
        public override bool ReadOnly { get; }
        #endregion

        /// <summary>
        /// Adds a directory.
        /// </summary>
        /// 
        /// <param name="aDirectory">
        /// The directory to add.
        /// </param>
        public void AddDirectory(VFSDirectory aDirectory) { }

        /// <summary>
        /// Adds a file.
        /// </summary>
        /// 
        /// <param name="aFile">
        /// The file to add.
        /// </param>
        public void AddFile(VFSFile aFile) { }
    }
}
