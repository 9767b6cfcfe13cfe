using System.Xml;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Shape handler producing a figure for text rectangles.
    /// The figure waits in the context for the text element that follows and is added with it;
    /// a text rectangle without text adds nothing.
    /// </summary>
    public class VisioTextRect : AbstractShapeElementHandler
    {
        public override Core.Figure CreateFigure(XmlElement aElement, DocumentContext aContext)
        {
            float vWidth = ParseLength(aElement.GetAttribute("width"), aContext.Width);
            float vHeight = ParseLength(aElement.GetAttribute("height"), aContext.Height);
            RectangleFigure vFigure = new RectangleFigure();
            SetBounds(vFigure, aContext, ParseLength(aElement.GetAttribute("cx"), aContext.Width) - vWidth / 2,
                      ParseLength(aElement.GetAttribute("cy"), aContext.Height) - vHeight / 2, vWidth, vHeight);
            aContext.TextualFigure = vFigure;
            aContext.TextSize = new EWSize(vWidth, vHeight);
            return null;
        }
    }
}
