/*
 * A line element becomes a line figure between its two end points.
 */
using System.Xml;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Import.SVG.Handlers
{
    public class LineHandler : AbstractShapeElementHandler
    {
        public override Core.Figure CreateFigure(XmlElement aElement, DocumentContext aContext)
        {
            EWAffineTransform vMatrix = Transform(aContext);
            EWPoint vStart = new EWPoint(ParseLength(aElement.GetAttribute("x1"), aContext.Width), ParseLength(aElement.GetAttribute("y1"), aContext.Height));
            EWPoint vEnd = new EWPoint(ParseLength(aElement.GetAttribute("x2"), aContext.Width), ParseLength(aElement.GetAttribute("y2"), aContext.Height));
            // Each end point is mapped through the combined transforms itself, so any rotation or
            // skew moves the ends exactly.
            vMatrix.Transform(vStart);
            vMatrix.Transform(vEnd);
            return new LineFigure(vStart, vEnd);
        }
    }
}
