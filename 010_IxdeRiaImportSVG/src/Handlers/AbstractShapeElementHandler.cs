using System.Xml;
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Import.SVG;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Common handling for drawable shapes: defaults, style sheets, inline style, stroke and text.
    /// </summary>
    public abstract class AbstractShapeElementHandler : AbstractElementHandler
    {
        public override void HandleElement(XmlElement aElement, DocumentContext aContext, Drawing.Core.Figure aFigure)
        {
        }

        /// <summary>
        /// Sets the figure's default values first, so that explicit styles can then override them.
        /// </summary>
        public virtual void ApplyDefaults(Drawing.Core.Figure aFigure)
        {
        }

        public virtual void HandleStroked(XmlElement aElement, DocumentContext aContext, Drawing.Core.Stroked aStroked)
        {
        }

        public virtual void HandleStyle(XmlElement aElement, DocumentContext aContext, Drawing.Core.Figure aFigure)
        {
        }

        public virtual void HandleFontStyle(XmlElement aElement, DocumentContext aContext, Drawing.Core.Figure aFigure)
        {
        }

        /// <summary>
        /// aStroked is the textual figure, despite the parameter's name.
        /// </summary>
        public virtual void HandleTextual(XmlElement aElement, DocumentContext aContext, Drawing.Core.Textual aStroked)
        {
        }
    }
}
