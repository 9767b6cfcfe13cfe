using IxdeRia.Core;

namespace IxdeRia.Figures
{
    /// <summary>
    /// Connection point whose owner is treated as a line.
    /// </summary>
    public class LineConnectionPoint : AbstractConnectionPoint
    {
        public StandardLineFigure OwnerAsLine
        {
            // The cast throws if the owner is not a StandardLineFigure.
            get { return (StandardLineFigure)this.OwnerAsConnectable; }
        }
    }
}
