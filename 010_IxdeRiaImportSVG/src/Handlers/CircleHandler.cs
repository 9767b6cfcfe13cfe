/*
 * A circle becomes an oval figure over its bounding square; a percentage r is taken of the page
 * width.
 */
using System.Xml;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Import.SVG.Handlers
{
    public class CircleHandler : AbstractShapeElementHandler
    {
        public override Core.Figure CreateFigure(XmlElement aElement, DocumentContext aContext)
        {
            float vRadius = ParseLength(aElement.GetAttribute("r"), aContext.Width);
            OvalFigure vFigure = new OvalFigure();
            // Example: cx=10, cy=20, r=5 gives a square at (5, 15), 10 by 10, before the
            // transforms.
            SetBounds(vFigure, aContext, ParseLength(aElement.GetAttribute("cx"), aContext.Width) - vRadius,
                      ParseLength(aElement.GetAttribute("cy"), aContext.Height) - vRadius, 2 * vRadius, 2 * vRadius);
            return vFigure;
        }
    }
}
