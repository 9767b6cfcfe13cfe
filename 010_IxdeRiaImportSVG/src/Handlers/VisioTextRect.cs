using IxdeRia.Different;
using IxdeRia.Geometry;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Shape handler producing a figure for text rectangles.
    /// </summary>
    public class VisioTextRect : AbstractShapeElementHandler
    {
    }
}
