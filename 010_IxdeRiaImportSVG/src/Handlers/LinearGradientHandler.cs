using System.Xml;
using IxdeRia.Geometry;
using IxdeRia.Graphics;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Registers a linear gradient as a paint under its id.
    /// </summary>
    public class LinearGradientHandler : ElementHandler
    {
        public virtual void HandleElement(XmlElement aElement, DocumentContext aContext)
        {
        }

        /// <summary>
        /// Static so that the radial gradient handler can share the same stop parsing.
        /// </summary>
        public static void LoadStops(XmlElement aElement, EWPaint aPaint, DocumentContext aContext)
        {
        }
    }
}
