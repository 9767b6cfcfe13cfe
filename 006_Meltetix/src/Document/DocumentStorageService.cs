using System.Threading.Tasks;

namespace Meltetix.Document
{
    /// <summary>
    /// Makes the storage for new documents.
    /// </summary>
    public abstract class DocumentStorageService
    {
        /// <summary>
        /// New, empty storage for a document of the given name and type.
        /// </summary>
        public abstract Task<DocumentStorage> CreateDocumentStorage(string aName, string aType);
    }
}
