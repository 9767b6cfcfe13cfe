using System.Threading.Tasks;
using IxdeRia.Core;
using Meltetix.Document;

namespace IxdeRia.Document
{
    /// <summary>
    /// A document that holds one figure and saves it through its FigureDocumentStorage.
    /// </summary>
    public class FigureDocument : EWDocument
    {
        public FigureDocument()
        {
        }

        public FigureDocument(FigureDocumentStorage storage) : base(storage)
        {
        }

        /// <summary>
        /// The figure the document holds and saves.
        /// </summary>
        public Figure Figure { get; set; }

        public override Task Save()
        {
            return ((FigureDocumentStorage)Storage).Save(Figure);
        }
    }
}
