using System.Collections.Generic;
using IxdeRia.Core;

namespace IxdeRia.Figures
{
    /// <summary>
    /// A figure together with the place it had among its parent's children.
    /// </summary>
    public class DependentFigure
    {
        public DependentFigure(Figure aFigure, int aIndex)
        {
            Figure = aFigure;
            Index = aIndex;
        }

        public Figure Figure { get; private set; }

        public int Index { get; private set; }
    }

    /// <summary>
    /// The figures a drag took out of a parent, with their places, so undo can put them back.
    /// </summary>
    public class RemovedViaMoveDragger
    {
        private readonly List<DependentFigure> figures;

        public RemovedViaMoveDragger(DependentFigure[] aFigures)
        {
            figures = new List<DependentFigure>(aFigures);
        }

        public void Add(DependentFigure aFigure)
        {
            figures.Add(aFigure);
        }

        public DependentFigure[] GetFigures()
        {
            return figures.ToArray();
        }
    }
}
