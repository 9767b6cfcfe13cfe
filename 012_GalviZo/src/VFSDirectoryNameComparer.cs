/*
 * Orders directories by handing both to VFSItemNameComparer.INSTANCE; AbstractDirectory sorts its
 * subdirectory list with the shared INSTANCE.
 */
using System.Collections.Generic;

namespace GalviZo
{
    public partial class VFSDirectoryNameComparer : IComparer<VFSDirectory>
    {
        public static readonly VFSDirectoryNameComparer INSTANCE = new VFSDirectoryNameComparer();

        public VFSDirectoryNameComparer()
        {
        }

        public int Compare(VFSDirectory x, VFSDirectory y)
        {
            return VFSItemNameComparer.INSTANCE.Compare(x, y);
        }
    }
}
