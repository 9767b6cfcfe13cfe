using System.Threading.Tasks;

namespace GalviZo
{
    /// <summary>
    /// Defines an abstract representation of a file system item, which can be a file or a directory.
    /// </summary>
    public interface VFSItem
    {
        /// <summary>
        /// Gets the name of the item.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets a value indicating whether this item is a directory.
        /// </summary>
        bool IsDirectory { get; }

        /// <summary>
        /// Gets a value indicating whether this item is a file.
        /// </summary>
        bool IsFile { get; }

        /// <summary>
        /// Asynchronously deletes the item.
        /// </summary>
        /// <returns>A task that represents the asynchronous delete operation. The value of the TResult parameter contains a boolean which 
        /// indicates whether or not the item was successfully deleted.</returns>
        Task<bool> DeleteAsync();
    }
}
