using System.Xml;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Handles elements whose children are processed in turn under the created figure.
    /// </summary>
    public abstract class AbstractParentElementHandler : AbstractElementHandler
    {
        public override void HandleElement(XmlElement aElement, DocumentContext aContext, Drawing.Core.Figure aFigure)
        {
        }
    }
}
