using IxdeRia.Different;
using IxdeRia.Import.SVG;
using IxdeRia.Import.SVG.Handlers;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Handles a elements as parent elements, so their children are imported.
    /// </summary>
    public class AHandler : AbstractParentElementHandler
    {
    }
}
