using IxdeRia.Different;
using IxdeRia.Geometry;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Converts open point lists into figures.
    /// </summary>
    public class PolylineHandler : AbstractShapeElementHandler
    {
    }
}
