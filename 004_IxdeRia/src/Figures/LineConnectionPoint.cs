using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    /// <summary>
    /// Connection point whose owner is treated as a line.
    /// </summary>
    public class LineConnectionPoint : AbstractConnectionPoint
    {
        private readonly Locator locator;

        /// <summary>
        /// aLocator finds the point on aLine, so the point follows the line.
        /// </summary>
        public LineConnectionPoint(Figure aLine, Locator aLocator)
        {
            Figure = aLine;
            locator = aLocator;
        }

        public override EWImmutablePoint Location
        {
            get { return locator.Locate(Figure); }
        }

        public StandardLineFigure OwnerAsLine
        {
            // The cast throws if the owner is not a StandardLineFigure.
            get { return (StandardLineFigure)this.OwnerAsConnectable; }
        }
    }
}
