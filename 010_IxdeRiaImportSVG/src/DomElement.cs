using System;
using System.Xml;
using TelraVo.ModelCssInterfaces.Dom;

namespace IxdeRia.Import.SVG
{
    /// <summary>
    /// Adapts an XmlElement to the CSS library's DOM interface so that selectors can be matched.
    /// </summary>
    public class DomElement : IDomElement
    {
        private readonly XmlElement element;
        private DomElement parentElement;

        public DomElement(XmlElement aElement)
        {
        }

        /// <summary>
        /// Links aChild's element as the child of this element, so matching can walk back up the
        /// ancestor chain.
        /// </summary>
        public DomElement(XmlElement aElement, DomElement aChild)
        {
        }

        public DomElement(DomElement aParent, XmlElement aElement)
        {
        }

        public XmlElement NativeElement
        {
            get
            {
                return default(XmlElement);
            }
        }

        /// <summary>
        /// Lower-case names are required by the IDomElement interface.
        /// </summary>
        public IDomElement parent
        {
            get
            {
                return default(IDomElement);
            }
        }

        public IDomElement previousSibling
        {
            get
            {
                return default(IDomElement);
            }
        }

        public String tagName
        {
            get
            {
                return default(String);
            }
        }
    }
}
