using System.Collections.Generic;

namespace GalviZo
{
    public partial class VFSDirectoryNameComparer : IComparer<VFSDirectory>
    {
        /// <summary>
        /// Shared instance that can be reused instead of creating a comparer per sort.
        /// </summary>
        public static readonly VFSDirectoryNameComparer INSTANCE;

        public VFSDirectoryNameComparer()
        {
        }
    }
}
