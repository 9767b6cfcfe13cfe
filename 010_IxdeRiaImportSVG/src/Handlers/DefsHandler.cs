using System.Xml;
using IxdeRia.Core;
using IxdeRia.Import.SVG;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Handles defs, whose content defines resources rather than drawn figures.
    /// </summary>
    public class DefsHandler : ElementHandler
    {
        public virtual void HandleElement(XmlElement aElement, DocumentContext aContext)
        {
        }
    }
}
