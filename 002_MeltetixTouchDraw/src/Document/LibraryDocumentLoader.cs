/*
 * Makes library documents either from a stored file or from a creation request, reading the figure
 * with the given loader and wrapping it in a LibraryFigure. A created document also gets a new
 * storage from the default storage service, paired with the saver so that it can be written back.
 */
using System;
using System.IO;
using System.Threading.Tasks;

using Meltetix.Document;
using IxdeRia.Core;
using IxdeRia.Document;
using IxdeRia.Figures;
using IxdeRia.Services;

using Meltetix.TouchDraw.Library;

namespace Meltetix.TouchDraw.Document
{
    public class LibraryDocumentLoader : DocumentLoader
    {
        private readonly FigureLoader figureLoader;
        private readonly FigureSaver figureSaver;
        private readonly DocumentStorageService defaultStorageService;
        private readonly string defaultType;

        public LibraryDocumentLoader(FigureLoader figureLoader, FigureSaver figureSaver, DocumentStorageService defaultStorageService, string defaultType = "t2l")
        {
            this.figureLoader = figureLoader;
            this.figureSaver = figureSaver;
            this.defaultStorageService = defaultStorageService;
            this.defaultType = defaultType;
        }
        
        public async override Task<EWDocument> Load(DocumentLoadArguments args)
        {
            var storage = args.Storage;
            using(var stream = await storage.OpenInStreamAsync())
            {
				var figure = await figureLoader.LoadFromStreamAsync(stream);
                // Uses the parameterless constructor, so no FigureDocumentStorage with the saver
                // is attached here.
                return new LibraryDocument { Library = new LibraryFigure(figure) };
            }
        }

		public async override Task<EWDocument> Load(DocumentCreateArguments args) 
		{
			// Null or empty values fall back to defaults: a missing type gives defaultType, which
			// is "t2l" unless the constructor was given another, and a missing name gives
			// "Untitled.".
			var type = !string.IsNullOrEmpty(args.Type) ? args.Type : defaultType;
			var name = !string.IsNullOrEmpty(args.Name) ? args.Name : "Untitled.";

			// The request's stream is disposed once loading ends.
			using(var stream = args.Stream)
			{
				var figure = await figureLoader.LoadFromStreamAsync(stream);
				var storage = await defaultStorageService.CreateDocumentStorage(name, type);
                return new LibraryDocument(new FigureDocumentStorage(storage, figureSaver)) {
                    Library = new LibraryFigure(figure)
                };
			}
		}
    }
}
