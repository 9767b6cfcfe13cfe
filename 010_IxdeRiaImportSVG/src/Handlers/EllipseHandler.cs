using IxdeRia.Different;
using IxdeRia.Import.SVG;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Converts ellipse elements into figures.
    /// </summary>
    public class EllipseHandler : AbstractShapeElementHandler
    {
    }
}
