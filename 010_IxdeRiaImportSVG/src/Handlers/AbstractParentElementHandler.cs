/*
 * Handles a container: its figure is current while the child elements are dispatched, and it is
 * then added to the figure that was current before.
 */
using System.Xml;
using IxdeRia.Core;

namespace IxdeRia.Import.SVG.Handlers
{
    public abstract class AbstractParentElementHandler : AbstractElementHandler
    {
        /// <summary>
        /// The figure joins its parent once its children are in it; a group left empty is dropped.
        /// </summary>
        public override void HandleElement(XmlElement aElement, DocumentContext aContext, Core.Figure aFigure)
        {
            // Read before the push, because afterwards the current figure would be this one.
            Core.Figure vParent = aContext.CurrentFigure;
            aContext.PushFigure(aFigure);
            foreach (XmlNode vChild in aElement.ChildNodes)
            {
                if (vChild is XmlElement)
                {
                    aContext.HandleElement((XmlElement)vChild);
                }
            }
            aContext.PopFigure();
            // Clears a text box left pending by a child, so that a text outside this container
            // cannot pick it up.
            aContext.ResetTextual();
            ParentFigure vGroup = aFigure as ParentFigure;
            if (vParent != null && (vGroup == null || vGroup.Figures.Count > 0))
            {
                vParent.AddFigure(aFigure);
            }
        }
    }
}
