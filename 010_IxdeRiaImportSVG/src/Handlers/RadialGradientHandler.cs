using System.Xml;
using IxdeRia.Geometry;
using IxdeRia.Graphics;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Registers a radial gradient as a paint under its id.
    /// </summary>
    public class RadialGradientHandler : ElementHandler
    {
        public virtual void HandleElement(XmlElement aElement, DocumentContext aContext)
        {
        }
    }
}
