using System.Xml;
using IxdeRia.Core;
using IxdeRia.Geometry;
using IxdeRia.Import.SVG;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Handles the root svg element; T is the drawing type that is created for it.
    /// </summary>
    public class SvgHandler<T> : AbstractParentElementHandler where T : IxdeRia.Core.DrawingFigure, new()
    {
        public override void HandleElement(XmlElement aElement, DocumentContext aContext, Drawing.Core.Figure aFigure)
        {
        }
    }
}
