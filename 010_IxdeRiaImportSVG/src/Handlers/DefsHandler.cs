using System.Xml;
using IxdeRia.Core;
using IxdeRia.Import.SVG;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Handles defs, whose content defines resources rather than drawn figures.
    /// Gradients and style sheets in it are registered; shapes in it are drawn only where a use
    /// element names them.
    /// </summary>
    public class DefsHandler : ElementHandler
    {
        public virtual void HandleElement(XmlElement aElement, DocumentContext aContext)
        {
            bool vInDefs = aContext.InDefs;
            aContext.InDefs = true;
            foreach (XmlNode vChild in aElement.ChildNodes)
            {
                if (vChild is XmlElement)
                {
                    aContext.HandleElement((XmlElement)vChild);
                }
            }
            aContext.InDefs = vInDefs;
        }
    }
}
