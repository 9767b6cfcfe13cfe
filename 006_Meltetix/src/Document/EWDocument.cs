using System.Threading.Tasks;

namespace Meltetix.Document
{
    /// <summary>
    /// Base of the application's documents: content that is saved to a storage.
    /// </summary>
    public abstract class EWDocument
    {
        protected EWDocument()
        {
        }

        protected EWDocument(DocumentStorage aStorage)
        {
            Storage = aStorage;
        }

        /// <summary>
        /// Where the document is saved; null until it is given one.
        /// </summary>
        public DocumentStorage Storage { get; set; }

        /// <summary>
        /// Writes the document to its storage.
        /// </summary>
        public abstract Task Save();
    }
}
