/*
 * A style element's text is parsed into a style sheet that applies to every element styled after
 * it.
 */
using System.Xml;
using IxdeRia.Core;
using IxdeRia.Import.SVG;

namespace IxdeRia.Import.SVG.Handlers
{
    public class StyleHandler : ElementHandler
    {
        public virtual void HandleElement(XmlElement aElement, DocumentContext aContext)
        {
            aContext.RegisterStyleSheet(new StyleSheet(aContext, aElement.InnerText));
        }
    }
}
