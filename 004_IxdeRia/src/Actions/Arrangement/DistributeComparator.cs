using System.Collections.Generic;
using IxdeRia.Core;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Orders figures for distribution along the axis given by type.
    /// </summary>
    public class DistributeComparator : Comparer<Figure> {
        private readonly DistributionType type;

        public DistributeComparator(DistributionType aType) {
        }
    }
}
