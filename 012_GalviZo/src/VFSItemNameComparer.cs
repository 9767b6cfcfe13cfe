using System.Collections.Generic;

namespace GalviZo
{
    /// <summary>
    /// Orders any items by name; use the shared INSTANCE instead of new comparers.
    /// </summary>
    public class VFSItemNameComparer : IComparer<VFSItem>
    {
        public static readonly VFSItemNameComparer INSTANCE = new VFSItemNameComparer();
    }
}
