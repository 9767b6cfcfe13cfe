using System;
using System.Collections.Generic;
using System.Xml;
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Import.SVG.Handlers;

namespace IxdeRia.Import.SVG
{
    /// <summary>
    /// Per-document import state: registered paints, style sheets, element handlers, the transform
    /// stack and the figure stack.
    /// </summary>
    public class DocumentContext
    {
        private readonly Dictionary<String, EWPaint> paint;
        /// <summary>
        /// Ids of paints whose coordinates are in user space rather than relative to the figure's
        /// bounds.
        /// </summary>
        private readonly List<String> userSpacePaint;
        /// <summary>
        /// A list rather than a stack, so that the combined transform can be built from every entry
        /// in order.
        /// </summary>
        private readonly List<EWAffineTransform> transformStack;
        private readonly Dictionary<String, ElementHandler> handlers;
        private readonly XmlDocument document;
        private readonly List<StyleSheet> styleSheets;
        /// <summary>
        /// The figure on top is CurrentFigure, which is where new children are attached.
        /// </summary>
        private readonly Stack<Figure> figureStack;
        private readonly XmlElement root;
        private DrawingFigure drawing;
        private EWSize textSize;
        private Textual textualFigure;
        /// <summary>
        /// Set while inside defs, where elements define resources rather than visible figures.
        /// </summary>
        private Boolean inDefs;
        private float width;
        private float height;

        public DocumentContext(XmlDocument aDocument, Dictionary<String, ElementHandler> aHandlers)
        {
        }

        public XmlElement Root
        {
            get
            {
                return default(XmlElement);
            }
        }

        public DrawingFigure Drawing
        {
            get
            {
                return default(DrawingFigure);
            }
        }

        public Figure CurrentFigure
        {
            get
            {
                return default(Figure);
            }
        }

        public float Width
        {
            set
            {
            }
        }

        public float Height
        {
            set
            {
            }
        }

        public Boolean InDefs
        {
            set
            {
            }
        }

        public EWSize TextSize
        {
            set
            {
            }
        }

        public Core.Textual TextualFigure
        {
            set
            {
            }
        }

        public List<EWAffineTransform> TransformStack
        {
            get
            {
                return default(List < EWAffineTransform >);
            }
        }

        /// <summary>
        /// Clears the text figure and size so that text from one element does not carry over to the
        /// next.
        /// </summary>
        public void ResetTextual()
        {
        }

        /// <summary>
        /// Every PushFigure must be matched by a PopFigure after the children are handled, or later
        /// figures attach to the wrong parent.
        /// </summary>
        public void PushFigure(Figure aFigure)
        {
        }

        public void PopFigure()
        {
        }

        public void PushTransform(EWAffineTransform aMatrix)
        {
        }

        /// <summary>
        /// Pushes a group of transforms together; the caller must later pop the same count with
        /// PopTransform.
        /// </summary>
        public void PushTransforms(List<EWAffineTransform> aMatrices)
        {
        }

        /// <summary>
        /// aCount must equal the number of transforms pushed for the element, or the outer
        /// transforms are lost or left behind.
        /// </summary>
        public void PopTransform(int aCount)
        {
        }

        /// <summary>
        /// Dispatches aElement to the handler registered for its tag name.
        /// </summary>
        public void HandleElement(XmlElement aElement)
        {
        }

        /// <summary>
        /// aIsUserSpace marks paints whose coordinates are in user space rather than bounding-box
        /// units.
        /// </summary>
        public void RegisterPaint(String aId, EWPaint aPaint, Boolean aIsUserSpace)
        {
        }

        public void RegisterStyleSheet(StyleSheet aStyleSheet)
        {
        }

        public void ApplyStyleSheet(XmlElement aElement, Figure aFigure)
        {
        }

        public void ApplyFontStyleSheet(XmlElement aElement, Core.Figure aFigure)
        {
        }
    }
}
