using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Builds a text figure from an element's text.
    /// </summary>
    public class TextHandler : AbstractShapeElementHandler
    {
        /// <summary>
        /// The text goes into the figure a Visio text rectangle left for it, else into a new text
        /// box: a rectangle that shows only its text.
        /// </summary>
        public override Core.Figure CreateFigure(XmlElement aElement, DocumentContext aContext)
        {
            StringWriter vWriter = new StringWriter();
            AppendText(aElement, vWriter);
            String vText = vWriter.ToString().Trim();
            if (vText.Length == 0)
            {
                return null;
            }
            Core.Textual vFigure = aContext.TextualFigure ?? new RectangleFigure();
            vFigure.TextContent = vText;
            return (Core.Figure)vFigure;
        }

        /// <summary>
        /// The box has no fill or outline; its text is black, 16 user units high, with no margin.
        /// </summary>
        public override void ApplyDefaults(Core.Figure aFigure)
        {
            base.ApplyDefaults(aFigure);
            ((Filled)aFigure).FillVisible = false;
            Core.Textual vTextual = (Core.Textual)aFigure;
            vTextual.TextFontColor = new EWColor();
            vTextual.FontSize = 16;
            vTextual.Margin = 0;
            vTextual.HorizontalAlignment = EWHorizontalAlignment.LEFT;
            vTextual.VerticalAlignment = EWVerticalAlignment.MIDDLE;
        }

        /// <summary>
        /// Fill and stroke of a text colour its letters, so only the font styles apply. Without a
        /// Visio text rectangle the box is placed from the baseline at (x, y) and the anchor, at 0.6
        /// of the font size per character and 1.2 per line.
        /// </summary>
        public override void HandleStyle(XmlElement aElement, DocumentContext aContext, Core.Figure aFigure)
        {
            Core.Textual vTextual = (Core.Textual)aFigure;
            HandleTextual(aElement, aContext, vTextual);
            if (aContext.TextSize == null)
            {
                float vSize = vTextual.FontSize / Scale(aContext);
                String[] vLines = TextUtil.ToStringArray(vTextual.TextContent);
                float vWidth = vLines.Max(_ => _.Length) * vSize * 0.6f;
                XmlElement vPositioned = aElement.HasAttribute("x") || !(aElement.FirstChild is XmlElement) ? aElement : (XmlElement)aElement.FirstChild;
                float x = ParseLength(vPositioned.GetAttribute("x"), aContext.Width);
                float y = ParseLength(vPositioned.GetAttribute("y"), aContext.Height);
                x -= vTextual.HorizontalAlignment == EWHorizontalAlignment.CENTER ? vWidth / 2 : vTextual.HorizontalAlignment == EWHorizontalAlignment.RIGHT ? vWidth : 0;
                SetBounds((SizeableFromBounds)aFigure, aContext, x, y - vSize, vWidth, vLines.Length * vSize * 1.2f);
            }
            aContext.ResetTextual();
        }

        /// <summary>
        /// Writes the text of aNode and its descendants to aWriter in document order.
        /// Runs of white space become one space; a tspan placed on its own (x or dy) starts a line.
        /// </summary>
        private void AppendText(XmlNode aNode, StringWriter aWriter)
        {
            foreach (XmlNode vChild in aNode.ChildNodes)
            {
                XmlElement vElement = vChild as XmlElement;
                if (vElement == null)
                {
                    aWriter.Write(Regex.Replace(vChild.Value ?? String.Empty, @"\s+", " "));
                    continue;
                }
                if (vElement.LocalName == "tspan" && (vElement.HasAttribute("x") || vElement.HasAttribute("dy")) && aWriter.ToString().Trim().Length > 0)
                {
                    aWriter.Write('\n');
                }
                AppendText(vElement, aWriter);
            }
        }
    }
}
