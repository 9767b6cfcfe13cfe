using IxdeRia.Different;
using IxdeRia.Geometry;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Converts closed point lists into figures.
    /// </summary>
    public class PolygonHandler : AbstractShapeElementHandler
    {
    }
}
