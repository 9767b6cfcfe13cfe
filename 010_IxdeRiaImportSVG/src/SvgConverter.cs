using System;
using System.Collections.Generic;
using System.Xml.Schema;
using IxdeRia.Core;
using IxdeRia.Import.SVG.Handlers;

namespace IxdeRia.Import.SVG
{
    /// <summary>
    /// T must be both a figure and a drawing, because the converted document is returned as the
    /// root figure.
    /// </summary>
    public class SvgConverter<T> where T : IxdeRia.Core.Figure, Drawing.Core.DrawingFigure, new()
    {
        private readonly Dictionary<String, ElementHandler> handlers;

        public SvgConverter()
        {
        }

        /// <summary>
        /// Registering an existing aName replaces its handler for that element name.
        /// </summary>
        public void RegisterHandler(String aName, ElementHandler aHandler)
        {
        }
    }
}
