using IxdeRia.Different;
using IxdeRia.Geometry;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Converts rect elements into figures.
    /// </summary>
    public class RectHandler : AbstractShapeElementHandler
    {
    }
}
