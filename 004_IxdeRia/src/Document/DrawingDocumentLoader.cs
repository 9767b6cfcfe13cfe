using System.IO;
using System.Threading.Tasks;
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
        /// Reads the drawing kept in the storage; the drawing is named after the storage.
        /// </summary>
        public override async Task<EWDocument> Load(DocumentLoadArguments args)
        {
            var storage = args.Storage;
            using (Stream stream = await storage.OpenInStreamAsync())
            {
                var figure = await figureLoader.LoadFromStreamAsync(stream);
                UpdateFigureName(figure, storage);
                return new DrawingDocument(new FigureDocumentStorage(storage, figureSaver), (DrawingFigure)figure);
            }
        }

        /// <summary>
        /// Makes a new drawing from the stream, in new storage of the default service; a missing
        /// type or name falls back to the default type and "Untitled.".
        /// </summary>
        public override async Task<EWDocument> Load(DocumentCreateArguments args)
        {
            var type = !string.IsNullOrEmpty(args.Type) ? args.Type : defaultType;
            var name = !string.IsNullOrEmpty(args.Name) ? args.Name : "Untitled.";
            using (var stream = args.Stream)
            {
                var figure = await figureLoader.LoadFromStreamAsync(stream);
                var storage = await defaultStorageService.CreateDocumentStorage(name, type);
                UpdateFigureName(figure, storage);
                return new DrawingDocument(new FigureDocumentStorage(storage, figureSaver), (DrawingFigure)figure);
            }
        }

        /// <summary>
        /// Sets the figure's name from the storage that it was loaded from.
        /// </summary>
        private void UpdateFigureName(Figure figure, DocumentStorage storage)
        {
            figure.Name = storage.ShortName;
        }
    }
}
