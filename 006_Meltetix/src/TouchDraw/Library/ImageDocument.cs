using System.IO;
using System.Threading.Tasks;
using IxdeRia.Core;
using IxdeRia.Document;
using IxdeRia.Figures;
using Meltetix.Document;
using Meltetix.TouchDraw.Loaders;

namespace Meltetix.TouchDraw.Library
{
	/// <summary>
	/// An image file opened as a drawing that holds the image; importing one also puts it in the
	/// library.
	/// </summary>
	public class ImageDocument : DrawingDocument
	{
		public ImageDocument(FigureDocumentStorage aStorage, StandardDrawing aDrawing) : base(aStorage, aDrawing)
		{
		}
	}

	/// <summary>
	/// Reads image files (PNG, JPEG) as image documents, saved as drawings with the saver given;
	/// one made from a stream is kept as a new drawing of the storage service.
	/// </summary>
	public class ImageDocumentLoader : DocumentLoader
	{
		private readonly FigureSaver saver;
		private readonly DocumentStorageService storageService;

		public ImageDocumentLoader(FigureSaver aSaver, DocumentStorageService aStorageService)
		{
			saver = aSaver;
			storageService = aStorageService;
		}

		public override async Task<EWDocument> Load(DocumentLoadArguments aArguments)
		{
			using (Stream vStream = await aArguments.Storage.OpenInStreamAsync())
				return await Create(aArguments.Storage, vStream);
		}

		public override async Task<EWDocument> Load(DocumentCreateArguments aArguments)
		{
			DocumentStorage vStorage = await storageService.CreateDocumentStorage(aArguments.Name ?? "Untitled.", "tdd");
			using (Stream vStream = aArguments.Stream)
				return await Create(vStorage, vStream);
		}

		private async Task<EWDocument> Create(DocumentStorage aStorage, Stream aStream)
		{
			Figure vDrawing = await new ImageFigureLoader<StandardDrawing>().LoadFromStreamAsync(aStream);
			vDrawing.Name = aStorage.ShortName;
			return new ImageDocument(new FigureDocumentStorage(aStorage, saver), (StandardDrawing) vDrawing);
		}
	}
}
