using System.IO;

namespace Meltetix.Document
{
    /// <summary>
    /// What a <see cref="DocumentLoader"/> makes a new document from; a null name or type
    /// leaves the loader's default.
    /// </summary>
    public class DocumentCreateArguments
    {
        public string Name { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// The content; the loader disposes it.
        /// </summary>
        public Stream Stream { get; set; }
    }
}
