/*
 * A g element becomes a group figure holding its children; the base handler drops the group if it
 * stays empty.
 */
using System.Xml;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Import.SVG;

namespace IxdeRia.Import.SVG.Handlers
{
    public class GHandler : AbstractParentElementHandler
    {
        public override Core.Figure CreateFigure(XmlElement aElement, DocumentContext aContext)
        {
            return new GroupFigure();
        }
    }
}
