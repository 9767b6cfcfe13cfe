using System.Collections.Generic;
using System.Linq;
using IxdeRia.Core;
using IxdeRia.Figures;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Where figures are among the figures of their parent (a layer or a group), for the commands
    /// that change it.
    /// </summary>
    internal static class FigureOrder {
        public static CompositeFigure ParentOf(Figure aFigure) {
            return (CompositeFigure) aFigure.Parent;
        }

        /// <summary>
        /// The figures that are not locked, back to front.
        /// </summary>
        public static List<Figure> ByIndex(List<Figure> aFigures) {
            return aFigures.Where(_ => !_.LockedInDrawing).OrderBy(_ => ParentOf(_).Figures.IndexOf(_)).ToList();
        }
    }
}
