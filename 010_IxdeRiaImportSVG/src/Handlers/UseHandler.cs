using System.Threading;
using System.Xml;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Import.SVG;

namespace IxdeRia.Import.SVG.Handlers
{
    public class UseHandler : AbstractShapeElementHandler
    {
        /// <summary>
        /// Thread-local, so that concurrent imports on different threads each track their own use
        /// element.
        /// </summary>
        public static ThreadLocal<XmlElement> UseElement = new ThreadLocal<XmlElement>();

        /// <summary>
        /// The referenced element is handled in place of the use element, moved by x and y, and
        /// inherits the use element's style; its figure joins the current parent, so none is
        /// returned here.
        /// </summary>
        public override Core.Figure CreateFigure(XmlElement aElement, DocumentContext aContext)
        {
            string vHref = Href(aElement);
            XmlElement vReferenced = vHref.StartsWith("#") ? aContext.GetElementById(vHref.Substring(1)) : null;
            if (vReferenced == null)
            {
                return null;
            }
            XmlElement vPrevious = UseElement.Value;
            aContext.PushTransform(new EWAffineTransform(1, 0, 0, 1, ParseLength(aElement.GetAttribute("x"), aContext.Width),
                                                         ParseLength(aElement.GetAttribute("y"), aContext.Height)));
            UseElement.Value = aElement;
            aContext.HandleElement(vReferenced);
            UseElement.Value = vPrevious;
            aContext.PopTransform(1);
            return null;
        }
    }
}
