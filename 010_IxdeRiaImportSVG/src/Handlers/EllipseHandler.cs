/*
 * An ellipse becomes an oval over its bounding box; percentages for rx and cx are of the page
 * width, those for ry and cy of its height.
 */
using System.Xml;
using IxdeRia.Figures;
using IxdeRia.Import.SVG;

namespace IxdeRia.Import.SVG.Handlers
{
    public class EllipseHandler : AbstractShapeElementHandler
    {
        public override Core.Figure CreateFigure(XmlElement aElement, DocumentContext aContext)
        {
            float vRx = ParseLength(aElement.GetAttribute("rx"), aContext.Width);
            float vRy = ParseLength(aElement.GetAttribute("ry"), aContext.Height);
            OvalFigure vFigure = new OvalFigure();
            // Example: cx=50, cy=40, rx=20, ry=10 gives the box (30, 30, 40, 20) before the
            // transforms.
            SetBounds(vFigure, aContext, ParseLength(aElement.GetAttribute("cx"), aContext.Width) - vRx,
                      ParseLength(aElement.GetAttribute("cy"), aContext.Height) - vRy, 2 * vRx, 2 * vRy);
            return vFigure;
        }
    }
}
