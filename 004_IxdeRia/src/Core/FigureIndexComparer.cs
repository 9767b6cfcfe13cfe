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

        /// <summary>
        /// Orders figures as their parents draw them: by their place among the parent's children.
        /// </summary>
        public int Compare(Figure aFigure1, Figure aFigure2)
        {
            return IndexOf(aFigure1).CompareTo(IndexOf(aFigure2));
        }

        private static int IndexOf(Figure aFigure)
        {
            return aFigure.Parent == null ? -1 : aFigure.Parent.Figures.IndexOf(aFigure);
        }
    }
}
