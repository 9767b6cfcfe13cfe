using System.Threading.Tasks;

namespace Meltetix.Document
{
    /// <summary>
    /// Reads the documents of one type.
    /// </summary>
    public abstract class DocumentLoader
    {
        /// <summary>
        /// Reads the document kept in the storage the arguments name.
        /// </summary>
        public abstract Task<EWDocument> Load(DocumentLoadArguments aArguments);

        /// <summary>
        /// Makes a new document from the stream the arguments hold.
        /// </summary>
        public abstract Task<EWDocument> Load(DocumentCreateArguments aArguments);
    }
}
