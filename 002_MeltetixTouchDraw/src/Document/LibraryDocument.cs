/*
 * A figure document that holds a library; setting the write-only Library property stores the
 * library as the document's Figure.
 */
using IxdeRia.Document;
using Meltetix.TouchDraw.Library;

namespace Meltetix.TouchDraw.Document
{
    public class LibraryDocument : FigureDocument
    {
        public LibraryDocument()
        {}

        public LibraryDocument(FigureDocumentStorage storage) : base(storage)
        {}

        public LibraryFigure Library {
            set {
                Figure = value;
            }
        }
    }
}
