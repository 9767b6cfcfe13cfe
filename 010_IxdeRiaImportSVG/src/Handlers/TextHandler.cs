using System.IO;
using System.Xml;
using IxdeRia.Core;
using IxdeRia.Different;
using IxdeRia.Graphics;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Builds a text figure from an element's text.
    /// </summary>
    public class TextHandler : AbstractShapeElementHandler
    {
        /// <summary>
        /// Writes the text of aNode and its descendants to aWriter in document order.
        /// </summary>
        private void AppendText(XmlNode aNode, StringWriter aWriter)
        {
        }
    }
}
