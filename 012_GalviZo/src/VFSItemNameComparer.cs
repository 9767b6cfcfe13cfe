/*
 * Orders VFS items by name under the current culture; its shared instance also backs the file
 * comparer.
 */
using System;
using System.Collections.Generic;

namespace GalviZo
{
    public class VFSItemNameComparer : IComparer<VFSItem>
    {
        public static readonly VFSItemNameComparer INSTANCE = new VFSItemNameComparer();

        /// <summary>
        /// Compares the names, ignoring case.
        /// </summary>
        public int Compare(VFSItem x, VFSItem y)
        {
            // So "apple" precedes "Banana", and "ABC" equals "abc".
            return string.Compare(x.Name, y.Name, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
