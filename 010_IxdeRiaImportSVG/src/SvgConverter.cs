using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using IxdeRia.Core;
using IxdeRia.Import.SVG.Handlers;

namespace IxdeRia.Import.SVG
{
    /// <summary>
    /// T must be both a figure and a drawing, because the converted document is returned as the
    /// root figure.
    /// </summary>
    public class SvgConverter<T> where T : IxdeRia.Core.Figure, Core.DrawingFigure, new()
    {
        private readonly Dictionary<String, ElementHandler> handlers;

        public SvgConverter()
        {
            handlers = new Dictionary<String, ElementHandler>();
            RegisterHandler("svg", new SvgHandler<T>());
            RegisterHandler("g", new GHandler());
            RegisterHandler("a", new AHandler());
            RegisterHandler("switch", new SwitchHandler());
            RegisterHandler("defs", new DefsHandler());
            RegisterHandler("use", new UseHandler());
            RegisterHandler("style", new StyleHandler());
            RegisterHandler("linearGradient", new LinearGradientHandler());
            RegisterHandler("radialGradient", new RadialGradientHandler());
            RegisterHandler("rect", new RectHandler());
            RegisterHandler("circle", new CircleHandler());
            RegisterHandler("ellipse", new EllipseHandler());
            RegisterHandler("line", new LineHandler());
            RegisterHandler("polyline", new PolylineHandler());
            RegisterHandler("polygon", new PolygonHandler());
            RegisterHandler("path", new PathHandler());
            RegisterHandler("text", new TextHandler());
            RegisterHandler("image", new ImageHandler());
            // Visio writes the box of a shape's text as v:textRect before the text element.
            RegisterHandler("textRect", new VisioTextRect());
        }

        /// <summary>
        /// Registering an existing aName replaces its handler for that element name.
        /// </summary>
        public void RegisterHandler(String aName, ElementHandler aHandler)
        {
            handlers[aName] = aHandler;
        }

        /// <summary>
        /// Reads the SVG document in aStream into a new drawing. A document that is not well-formed
        /// XML throws the XmlException of the reader; no external DTD is fetched.
        /// </summary>
        public T Convert(Stream aStream)
        {
            XmlDocument vDocument = new XmlDocument();
            vDocument.XmlResolver = null;
            vDocument.Load(aStream);
            DocumentContext vContext = new DocumentContext(vDocument, handlers);
            vContext.HandleElement(vContext.Root);
            return (T)vContext.Drawing;
        }
    }
}
