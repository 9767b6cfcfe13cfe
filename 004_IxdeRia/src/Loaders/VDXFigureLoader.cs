using IxdeRia.Core;
using IxdeRia.Persistence;

namespace IxdeRia.Loaders
{
    /// <summary>
    /// Loader that builds figures of type T, which needs a parameterless constructor.
    /// </summary>
    public class VDXFigureLoader<T> : FigureLoader where T : Figure, DrawingFigure, new()
    {
        /// <summary>
        /// Constant, so loading always takes the masters path.
        /// </summary>
        private const bool useMasters = true;
        public VDXFigureLoader()
        {
        }
    }
}
