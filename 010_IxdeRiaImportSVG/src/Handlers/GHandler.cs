using IxdeRia.Core;
using IxdeRia.Different;
using IxdeRia.Import.SVG;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Converts g groups; the children are nested under the group figure.
    /// </summary>
    public class GHandler : AbstractParentElementHandler
    {
    }
}
