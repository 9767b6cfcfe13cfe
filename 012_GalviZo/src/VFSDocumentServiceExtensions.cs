using System.Threading.Tasks;

using Meltetix.Document;

using GalviZo.Local;

namespace GalviZo
{
    /// <summary>
    /// Holds extension methods for the document storage service.
    /// </summary>
    public static class VFSDocumentServiceExtensions
    {
        /// <summary>
        /// Opens the document kept in the file.
        /// </summary>
        public static Task<EWDocument> Open(this DocumentService aService, VFSFile aFile)
        {
            return aService.Open(new VFSDocumentStorage(aFile));
        }

        /// <summary>
        /// Makes the file the place the document is saved to.
        /// </summary>
        public static void SetFile(this EWDocument aDocument, VFSFile aFile)
        {
            IxdeRia.Document.FigureDocumentStorage vFigureStorage = aDocument.Storage as IxdeRia.Document.FigureDocumentStorage;
            aDocument.Storage = vFigureStorage == null ? (DocumentStorage)new VFSDocumentStorage(aFile) : vFigureStorage.WithStorage(new VFSDocumentStorage(aFile));
        }
    }
}
