/*
 * Loads a drawing from a stream by running SvgConverter on the thread pool; any error surfaces
 * through the returned task.
 */
using System.IO;
using System.Threading.Tasks;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Import.SVG;

namespace IxdeRia.Loaders
{
    public class SvgFigureLoader<T> : FigureLoader where T : IxdeRia.Core.Figure, DrawingFigure, new()
    {
        public override Task<Figure> LoadFromStreamAsync(Stream aStream)
        {
            return Task.Run(() => (Figure)new SvgConverter<T>().Convert(aStream));
        }
    }
}
