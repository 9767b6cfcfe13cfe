using System.Collections.Generic;
using IxdeRia.Core;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Orders figures for distribution along the axis given by type.
    /// </summary>
    public class DistributeComparator : Comparer<Figure> {
        private readonly DistributionType type;

        public DistributeComparator(DistributionType aType) {
            type = aType;
        }

        /// <summary>
        /// By left edge for horizontal distribution, by top edge for vertical.
        /// </summary>
        public override int Compare(Figure aFigure1, Figure aFigure2) {
            return type == DistributionType.Horizontal ? aFigure1.Bounds.x.CompareTo(aFigure2.Bounds.x) : aFigure1.Bounds.y.CompareTo(aFigure2.Bounds.y);
        }
    }
}
