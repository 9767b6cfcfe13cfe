using IxdeRia.Core;

namespace IxdeRia.Services
{
    /// <summary>
    /// Finds the figure loader for a type name.
    /// </summary>
    public interface FigureLoadingService
    {
        void RegisterFigureLoader(FigureLoader figureLoader, params string[] types);

        /// <summary>
        /// The loader registered for the type, or null.
        /// </summary>
        FigureLoader GetFigureLoader(string type);
    }
}
