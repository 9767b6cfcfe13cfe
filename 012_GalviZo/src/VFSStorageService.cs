using System.Threading.Tasks;

using Meltetix.Document;

using GalviZo.Local;

namespace GalviZo
{
    /// <summary>
    /// Stores application documents as files inside the given directory.
    /// </summary>
    public class VFSStorageService : DocumentStorageService
    {
        private readonly VFSDirectory directory;

        public VFSStorageService(VFSDirectory directory)
        {
            this.directory = directory;
        }

        /// <summary>
        /// A new file named from the name and the type ("Untitled." and "t2l" give
        /// "Untitled.t2l"); a taken name gets a number.
        /// </summary>
        public override Task<DocumentStorage> CreateDocumentStorage(string name, string type)
        {
            string vName = name.EndsWith(".") ? name + type : name + "." + type;
            VFSFile vFile = directory.CreateChildFileFromFileName(vName, ConflictOption.CreateNewWithSuffix);
            return Task.FromResult<DocumentStorage>(new VFSDocumentStorage(vFile, this));
        }
    }
}
