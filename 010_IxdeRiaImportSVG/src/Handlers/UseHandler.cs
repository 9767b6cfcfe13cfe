using System.Threading;
using System.Xml;
using IxdeRia.Different;
using IxdeRia.Geometry;
using IxdeRia.Import.SVG;

namespace IxdeRia.Import.SVG.Handlers
{
    public class UseHandler : AbstractShapeElementHandler
    {
        /// <summary>
        /// Thread-local, so that concurrent imports on different threads each track their own use
        /// element.
        /// </summary>
        public static ThreadLocal<XmlElement> UseElement;
    }
}
