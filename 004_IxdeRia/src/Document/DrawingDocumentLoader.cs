using IxdeRia.Core;
using Meltetix.Document;

namespace IxdeRia.Document
{
    /// <summary>
    /// Loads and saves drawing documents with a figure loader and a figure saver.
    /// </summary>
    public class DrawingDocumentLoader : DocumentLoader
    {
        private readonly FigureLoader figureLoader;
        private readonly DocumentStorageService defaultStorageService;
        private readonly FigureSaver figureSaver;
        /// <summary>
        /// Type name used when a document does not state one.
        /// </summary>
        private readonly string defaultType;

        /// <summary>
        /// The storage service is used when a document does not name one.
        /// </summary>
        public DrawingDocumentLoader(FigureLoader figureLoader, FigureSaver figureSaver, DocumentStorageService defaultStorageService, string defaultType)
        {
            this.figureLoader = figureLoader;
            this.figureSaver = figureSaver;
            this.defaultStorageService = defaultStorageService;
            this.defaultType = defaultType;
        }

        /// <summary>
        /// Sets the figure's name from the storage that it was loaded from.
        /// </summary>
        private void UpdateFigureName(Figure figure, DocumentStorage storage)
        {
        }
    }
}
