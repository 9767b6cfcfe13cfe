using IxdeRia.Different;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Converts line elements into figures.
    /// </summary>
    public class LineHandler : AbstractShapeElementHandler
    {
    }
}
