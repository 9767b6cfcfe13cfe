/*
 * A rect becomes a rectangle figure placed from x, y, width and height, or a rounded one when rx
 * or ry is positive.
 */
using System;
using System.Xml;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Import.SVG.Handlers
{
    public class RectHandler : AbstractShapeElementHandler
    {
        /// <summary>
        /// A rect with rx or ry becomes a rounded rectangle with the larger of the two radii.
        /// </summary>
        public override Core.Figure CreateFigure(XmlElement aElement, DocumentContext aContext)
        {
            float vRadius = Math.Max(ParseLength(aElement.GetAttribute("rx"), aContext.Width), ParseLength(aElement.GetAttribute("ry"), aContext.Height));
            // The radius is multiplied by the transforms' scale because SetBounds scales only the
            // sides; the zero bounds given here are replaced by SetBounds.
            RectangleFigure vFigure = vRadius > 0 ? new RoundedRectangleFigure(0, 0, 0, 0, vRadius * Scale(aContext)) : new RectangleFigure();
            SetBounds(vFigure, aContext, ParseLength(aElement.GetAttribute("x"), aContext.Width), ParseLength(aElement.GetAttribute("y"), aContext.Height),
                      ParseLength(aElement.GetAttribute("width"), aContext.Width), ParseLength(aElement.GetAttribute("height"), aContext.Height));
            return vFigure;
        }
    }
}
