using IxdeRia.Different;
using IxdeRia.Geometry;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Converts circle elements into figures.
    /// </summary>
    public class CircleHandler : AbstractShapeElementHandler
    {
    }
}
