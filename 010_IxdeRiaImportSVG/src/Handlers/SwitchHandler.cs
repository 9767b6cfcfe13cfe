/*
 * A switch element becomes a group; the base handler dispatches each child element into it.
 */
using System.Xml;
using IxdeRia.Figures;
using IxdeRia.Import.SVG;
using IxdeRia.Import.SVG.Handlers;

namespace IxdeRia.Import.SVG.Handlers
{
    public class SwitchHandler : AbstractParentElementHandler
    {
        public override Core.Figure CreateFigure(XmlElement aElement, DocumentContext aContext)
        {
            return new GroupFigure();
        }
    }
}
