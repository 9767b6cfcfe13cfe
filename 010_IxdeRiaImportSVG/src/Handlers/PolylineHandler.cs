/*
 * A polyline becomes an open path of lines through its points, which is mapped through the
 * transforms into a line figure; PolygonHandler reuses the path builder.
 */
using System.Collections.Generic;
using System.Xml;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Import.SVG.Handlers
{
    public class PolylineHandler : AbstractShapeElementHandler
    {
        public override Core.Figure CreateFigure(XmlElement aElement, DocumentContext aContext)
        {
            EWPath vPath = CreatePath(aElement);
            return vPath.Count() == 0 ? null : CreatePathFigure(vPath, aContext);
        }

        /// <summary>
        /// The points attribute as a path of lines; an odd last number is left out.
        /// </summary>
        internal static EWPath CreatePath(XmlElement aElement)
        {
            // The generic number pattern picks out the numbers and ignores whatever lies between
            // them, commas and spaces alike.
            List<float> vNumbers = ParseNumbers(aElement.GetAttribute("points"));
            EWPath vPath = new EWPath();
            // Example: 0,0 10,0 10,10 gives a move to (0, 0) and lines to (10, 0) and (10, 10).
            for (int i = 0; i + 1 < vNumbers.Count; i += 2)
            {
                if (i == 0)
                {
                    vPath.MoveTo(vNumbers[i], vNumbers[i + 1]);
                }
                else
                {
                    vPath.LineTo(vNumbers[i], vNumbers[i + 1]);
                }
            }
            return vPath;
        }
    }
}
