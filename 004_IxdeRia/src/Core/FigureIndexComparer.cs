using System.Collections;
using System.Collections.Generic;

namespace IxdeRia.Core
{
    /// <summary>
    /// Comparer for figures. A shared instance is kept in INSTANCE.
    /// </summary>
    public class FigureIndexComparer : IComparer<Figure>
    {
        public static readonly FigureIndexComparer INSTANCE = new FigureIndexComparer();

        public FigureIndexComparer()
        {
        }
    }
}
