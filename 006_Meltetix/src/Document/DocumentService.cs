using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Meltetix.Document
{
    /// <summary>
    /// Opens documents with the loader registered for their type, the extension of the
    /// storage's name.
    /// </summary>
    public class DocumentService
    {
        private static readonly Dictionary<string, DocumentLoader> loaders = new Dictionary<string, DocumentLoader>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Makes the loader read the documents of the type ("tdd", no dot); a later loader for
        /// the same type replaces an earlier one.
        /// </summary>
        public static void RegisterLoader(string aType, DocumentLoader aLoader)
        {
            loaders[aType] = aLoader;
        }

        /// <summary>
        /// Reads the document kept in the storage.
        /// </summary>
        public Task<EWDocument> Open(DocumentStorage aStorage)
        {
            string vType = System.IO.Path.GetExtension(aStorage.Name).TrimStart('.');
            return loaders[vType].Load(new DocumentLoadArguments { Storage = aStorage });
        }
    }
}
