/*
 * A link element becomes a plain group of its children; its href is not read.
 */
using System.Xml;
using IxdeRia.Figures;
using IxdeRia.Import.SVG;
using IxdeRia.Import.SVG.Handlers;

namespace IxdeRia.Import.SVG.Handlers
{
    public class AHandler : AbstractParentElementHandler
    {
        public override Core.Figure CreateFigure(XmlElement aElement, DocumentContext aContext)
        {
            return new GroupFigure();
        }
    }
}
