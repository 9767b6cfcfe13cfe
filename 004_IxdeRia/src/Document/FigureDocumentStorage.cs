using System.IO;
using System.Threading.Tasks;
using IxdeRia.Core;
using Meltetix.Document;

namespace IxdeRia.Document
{
    /// <summary>
    /// A storage for a figure document: it keeps the document where the given storage does, and
    /// writes the figure with the given figure saver.
    /// </summary>
    public class FigureDocumentStorage : DocumentStorage
    {
        private readonly DocumentStorage storage;
        private readonly FigureSaver figureSaver;

        public FigureDocumentStorage(DocumentStorage storage, FigureSaver figureSaver)
        {
            this.storage = storage;
            this.figureSaver = figureSaver;
        }

        /// <summary>
        /// The storage the document is kept in.
        /// </summary>
        public DocumentStorage Storage => storage;

        /// <summary>
        /// The same document kept in aStorage instead, written by the same saver.
        /// </summary>
        public FigureDocumentStorage WithStorage(DocumentStorage aStorage)
        {
            return new FigureDocumentStorage(aStorage, figureSaver);
        }

        public override string Name => storage.Name;

        public override string ShortName => storage.ShortName;

        public override Task<Stream> OpenInStreamAsync()
        {
            return storage.OpenInStreamAsync();
        }

        public override Task<Stream> OpenOutStreamAsync()
        {
            return storage.OpenOutStreamAsync();
        }

        /// <summary>
        /// Replaces the stored content with aFigure.
        /// </summary>
        public async Task Save(Figure aFigure)
        {
            using (Stream vStream = await OpenOutStreamAsync())
            {
                await figureSaver.SaveToStreamAsync(aFigure, vStream);
            }
        }
    }
}
