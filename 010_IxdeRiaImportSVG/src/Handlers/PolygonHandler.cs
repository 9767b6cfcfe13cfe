/*
 * A polygon is a polyline whose path is closed, so it becomes a shape figure rather than a line;
 * without points there is no figure.
 */
using System.Xml;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Import.SVG.Handlers
{
    public class PolygonHandler : AbstractShapeElementHandler
    {
        public override Core.Figure CreateFigure(XmlElement aElement, DocumentContext aContext)
        {
            EWPath vPath = PolylineHandler.CreatePath(aElement);
            if (vPath.Count() == 0)
            {
                return null;
            }
            vPath.Close();
            return CreatePathFigure(vPath, aContext);
        }
    }
}
