/*
 * Wraps an XmlElement in the IDomElement view that the CSS library's selector matching reads: tag
 * name, attributes, parent and previous sibling. Wrapping an element eagerly wraps its whole
 * ancestor chain up to the document element, so parent never goes back to the XML tree. Siblings
 * share the parent wrapper of the element they were reached from.
 */
using System;
using System.Xml;
using TelraVo.ModelCssInterfaces.Dom;

namespace IxdeRia.Import.SVG
{
    public class DomElement : IDomElement
    {
        private readonly XmlElement element;
        private DomElement parentElement;

        public DomElement(XmlElement aElement)
        {
            element = aElement;
            // Links to a new wrapper of the XML parent, which links its own parent in turn; at the
            // document element the parent node is the XmlDocument, not an element, and the chain
            // ends.
            LinkParent();
        }

        public DomElement(XmlElement aElement, DomElement aChild)
        {
            element = aElement;
            aChild.parentElement = this;
            LinkParent();
        }

        public DomElement(DomElement aParent, XmlElement aElement)
        {
            element = aElement;
            // Used for siblings, whose parent wrapper already exists, so no chain is built again.
            parentElement = aParent;
        }

        private void LinkParent()
        {
            XmlElement vParent = element.ParentNode as XmlElement;
            if (vParent != null)
            {
                new DomElement(vParent, this);
            }
        }

        public XmlElement NativeElement
        {
            get
            {
                return element;
            }
        }

        public IDomElement parent
        {
            get
            {
                return parentElement;
            }
        }

        public IDomElement previousSibling
        {
            get
            {
                // Skips text, comment and other non-element nodes, because CSS sibling selectors
                // count only elements.
                for (XmlNode vNode = element.PreviousSibling; vNode != null; vNode = vNode.PreviousSibling)
                {
                    if (vNode is XmlElement)
                    {
                        return new DomElement(parentElement, (XmlElement)vNode);
                    }
                }
                return null;
            }
        }

        public String tagName
        {
            get
            {
                return element.LocalName;
            }
        }

        /// <summary>
        /// Null when the element has no such attribute, so that attribute selectors do not match.
        /// </summary>
        public String getAttribute(String aName)
        {
            return element.HasAttribute(aName) ? element.GetAttribute(aName) : null;
        }

        public String toString()
        {
            return "<" + element.Name + ">";
        }
    }
}
