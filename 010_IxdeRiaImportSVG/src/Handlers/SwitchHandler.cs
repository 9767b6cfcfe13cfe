using IxdeRia.Different;
using IxdeRia.Import.SVG;
using IxdeRia.Import.SVG.Handlers;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Handles switch elements as parent elements.
    /// </summary>
    public class SwitchHandler : AbstractParentElementHandler
    {
    }
}
