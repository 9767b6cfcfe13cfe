using System.IO;
using System.Threading.Tasks;
using IxdeRia.Core;
using IxdeRia.Import.EMF;

namespace IxdeRia.Loaders
{
    /// <summary>
    /// Loads an enhanced metafile (EMF) as a drawing of type T holding a figure for each shape it
    /// draws.
    /// </summary>
    public class EMFFigureLoader<T> : FigureLoader where T : ParentFigure, DrawingFigure, new()
    {
        public override Task<Figure> LoadFromStreamAsync(Stream aStream)
        {
            return Task.Run(() => {
                T vDrawing = new T();
                new EMFConverter().Convert(aStream, vDrawing);
                return (Figure)vDrawing;
            });
        }
    }
}
