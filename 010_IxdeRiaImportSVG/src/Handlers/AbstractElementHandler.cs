using System;
using System.Xml;
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Import.SVG;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Base for elements that produce a figure: CreateFigure builds it, then the three-argument
    /// overload fills it in.
    /// </summary>
    public abstract class AbstractElementHandler : IxdeRia.Import.SVG.ElementHandler
    {
        public abstract Drawing.Core.Figure CreateFigure(XmlElement aElement, DocumentContext aContext);

        public void HandleElement(XmlElement aElement, DocumentContext aContext)
        {
        }

        /// <summary>
        /// Handlers that return false ignore the element's transform attribute.
        /// </summary>
        public virtual Boolean SupportsTransformations
        {
            get
            {
                return default(Boolean);
            }
        }

        public virtual void HandleElement(XmlElement aElement, DocumentContext aContext, Drawing.Core.Figure aFigure)
        {
        }
    }
}
