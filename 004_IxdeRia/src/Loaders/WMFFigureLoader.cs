using System.IO;
using System.Threading.Tasks;
using IxdeRia.Core;
using IxdeRia.Import.EMF;

namespace IxdeRia.Loaders
{
    /// <summary>
    /// Loads a classic Windows metafile (WMF) as a drawing of type T holding a figure for each
    /// shape it draws.
    /// </summary>
    public class WMFFigureLoader<T> : FigureLoader where T : ParentFigure, DrawingFigure, new()
    {
        public override Task<Figure> LoadFromStreamAsync(Stream aStream)
        {
            return Task.Run(() => {
                T vDrawing = new T();
                new WMFConverter().Convert(aStream, vDrawing);
                return (Figure)vDrawing;
            });
        }
    }
}
