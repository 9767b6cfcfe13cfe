using IxdeRia.Core;
using IxdeRia.Different;

namespace IxdeRia.Loaders
{
    /// <summary>
    /// Loads SVG figures through the SVG converter for drawing type T.
    /// </summary>
    public class SvgFigureLoader<T> : FigureLoader where T : IxdeRia.Core.Figure, DrawingFigure, new()
    {
    }
}
