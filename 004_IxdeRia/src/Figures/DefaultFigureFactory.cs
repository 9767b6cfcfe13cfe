using System;
using System.Collections.Generic;
using IxdeRia.Core;

namespace IxdeRia.Figures
{
    /// <summary>
    /// Maps type names to figure types; the dictionary passed in is kept as given.
    /// </summary>
    public class DefaultFigureFactory : FigureFactory
    {
        private readonly Dictionary<string, Type> figureTypes;

        public DefaultFigureFactory(Dictionary<string, Type> aFigureTypes)
        {
            this.figureTypes = aFigureTypes;
        }
    }
}
