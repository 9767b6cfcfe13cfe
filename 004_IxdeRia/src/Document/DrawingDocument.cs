using IxdeRia.Core;

namespace IxdeRia.Document
{
    /// <summary>
    /// A drawing: a figure document whose figure is a DrawingFigure.
    /// </summary>
    public class DrawingDocument : FigureDocument
    {
        public DrawingDocument(FigureDocumentStorage storage, DrawingFigure drawing) : base(storage)
        {
            Figure = (Figure)drawing;
        }

        public DrawingFigure DrawingRoot => (DrawingFigure)Figure;
    }
}
