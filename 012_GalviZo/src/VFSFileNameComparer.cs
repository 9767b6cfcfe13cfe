/*
 * Sorts files by name, case-insensitively under the current culture, by delegating to the shared
 * item comparer.
 */
using System.Collections.Generic;

namespace GalviZo
{
    public class VFSFileNameComparer : IComparer<VFSFile>
    {
        public static readonly VFSFileNameComparer INSTANCE = new VFSFileNameComparer();

        public int Compare(VFSFile x, VFSFile y)
        {
            return VFSItemNameComparer.INSTANCE.Compare(x, y);
        }
    }
}
