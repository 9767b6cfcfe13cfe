using System.IO;
using System.Threading.Tasks;

namespace Meltetix.Document
{
    /// <summary>
    /// Where one document is kept: its name and the streams its content is read from and
    /// written to.
    /// </summary>
    public abstract class DocumentStorage
    {
        /// <summary>
        /// The name with its type ("Drawing.tdd").
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// The name without its type ("Drawing").
        /// </summary>
        public abstract string ShortName { get; }

        /// <summary>
        /// A stream over the stored content.
        /// </summary>
        public abstract Task<Stream> OpenInStreamAsync();

        /// <summary>
        /// A stream whose content replaces the stored content once it is closed.
        /// </summary>
        public abstract Task<Stream> OpenOutStreamAsync();
    }
}
