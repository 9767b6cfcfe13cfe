using System.IO;
using System.Threading.Tasks;

namespace IxdeRia.Core
{
    /// <summary>
    /// Writes a figure to a stream in one format; the counterpart of FigureLoader.
    /// </summary>
    public abstract class FigureSaver
    {
        public abstract Task SaveToStreamAsync(Figure aFigure, Stream aStream);
    }
}
