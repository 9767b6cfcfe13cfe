using IxdeRia.Different;
using IxdeRia.Geometry;
using IxdeRia.Import.SVG;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Converts path data into figures.
    /// </summary>
    public class PathHandler : AbstractShapeElementHandler
    {
    }
}
