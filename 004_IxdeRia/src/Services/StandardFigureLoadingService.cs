/*
 * Maps type strings to figure loaders. Registering one loader for several types maps each of them,
 * a later registration for the same type replaces the earlier one, and an unknown type yields
 * null.
 */
using System.Collections.Generic;
using IxdeRia.Core;
using Meltetix.LogManager;

namespace IxdeRia.Services
{
    public class StandardFigureLoadingService : FigureLoadingService
    {
        private readonly Dictionary<string, FigureLoader> loaders = new Dictionary<string, FigureLoader>();

        public StandardFigureLoadingService()
        {
        }

        public void RegisterFigureLoader(FigureLoader figureLoader, params string[] types)
        {
            foreach (var type in types)
            {
                loaders[type] = figureLoader;
                EWLogging.debug($"Registered FigureLoader: {figureLoader} for type: {type}");
            }
        }

        /// <summary>
        /// A null type makes the dictionary lookup throw ArgumentNullException.
        /// </summary>
        public FigureLoader GetFigureLoader(string type)
        {
            FigureLoader figureLoader;
            return loaders.TryGetValue(type, out figureLoader) ? figureLoader : null;
        }
    }
}
