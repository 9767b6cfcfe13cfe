/*
 * Carries the state of one conversion while handlers walk the XML tree. This includes the handler
 * table that dispatches elements by local name, the stack of figures being filled, whose top
 * receives new figures, and the list of transforms in force. It also keeps registered paints and
 * style sheets, the page size that percentages refer to, and a pending text box with its size.
 * Handlers push a figure or transforms before handling children and pop the same count afterwards,
 * so the stacks follow the element nesting. The first DrawingFigure pushed becomes the result.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Import.SVG.Handlers;

namespace IxdeRia.Import.SVG
{
    public class DocumentContext
    {
        /// <summary>
        /// Paints by element id, without the #; a second registration under an id replaces the
        /// first.
        /// </summary>
        private readonly Dictionary<String, EWPaint> paint;
        private readonly List<String> userSpacePaint;
        /// <summary>
        /// Outermost first: TransformBuilder.Combine applies the last entry to a point first, so
        /// the innermost element's transforms act first.
        /// </summary>
        private readonly List<EWAffineTransform> transformStack;
        private readonly Dictionary<String, ElementHandler> handlers;
        private readonly XmlDocument document;
        private readonly List<StyleSheet> styleSheets;
        private readonly Stack<Figure> figureStack;
        private readonly XmlElement root;
        private DrawingFigure drawing;
        private EWSize textSize;
        /// <summary>
        /// Set by the text-rectangle handler for the text that follows, and cleared by
        /// ResetTextual.
        /// </summary>
        private Textual textualFigure;
        private Boolean inDefs;
        /// <summary>
        /// The reference for percentage lengths, set from the svg element.
        /// </summary>
        private float width;
        private float height;

        public DocumentContext(XmlDocument aDocument, Dictionary<String, ElementHandler> aHandlers)
        {
            document = aDocument;
            handlers = aHandlers;
            root = aDocument.DocumentElement;
            paint = new Dictionary<String, EWPaint>();
            userSpacePaint = new List<String>();
            transformStack = new List<EWAffineTransform>();
            styleSheets = new List<StyleSheet>();
            figureStack = new Stack<Figure>();
        }

        public XmlElement Root
        {
            get
            {
                return root;
            }
        }

        public DrawingFigure Drawing
        {
            get
            {
                return drawing;
            }
        }

        public Figure CurrentFigure
        {
            get
            {
                // Null before the first push and after the last pop, which is how a parent handler
                // tells that it has no parent to join.
                return figureStack.Count == 0 ? null : figureStack.Peek();
            }
        }

        public float Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }

        public float Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }

        public Boolean InDefs
        {
            get
            {
                return inDefs;
            }
            set
            {
                inDefs = value;
            }
        }

        public EWSize TextSize
        {
            get
            {
                return textSize;
            }
            set
            {
                textSize = value;
            }
        }

        public Core.Textual TextualFigure
        {
            get
            {
                return textualFigure;
            }
            set
            {
                textualFigure = value;
            }
        }

        public List<EWAffineTransform> TransformStack
        {
            get
            {
                return transformStack;
            }
        }

        public void ResetTextual()
        {
            textualFigure = null;
            textSize = null;
        }

        public void PushFigure(Figure aFigure)
        {
            // Once set, Drawing is never replaced, so it remains the result after the figure stack
            // has emptied.
            if (drawing == null)
            {
                drawing = aFigure as DrawingFigure;
            }
            figureStack.Push(aFigure);
        }

        public void PopFigure()
        {
            // Pops and pushes must pair: Stack.Pop throws InvalidOperationException when nothing
            // is left.
            figureStack.Pop();
        }

        public void PushTransform(EWAffineTransform aMatrix)
        {
            transformStack.Add(aMatrix);
        }

        public void PushTransforms(List<EWAffineTransform> aMatrices)
        {
            transformStack.AddRange(aMatrices);
        }

        public void PopTransform(int aCount)
        {
            // Removes the last aCount entries, the ones the caller pushed; 0 removes nothing.
            // Example: with 3 entries, PopTransform(2) leaves only the first.
            transformStack.RemoveRange(transformStack.Count - aCount, aCount);
        }

        public void HandleElement(XmlElement aElement)
        {
            ElementHandler vHandler;
            // An element without a handler is skipped together with all its descendants, since
            // only handlers visit children.
            if (handlers.TryGetValue(aElement.LocalName, out vHandler))
            {
                vHandler.HandleElement(aElement, this);
            }
        }

        /// <summary>
        /// The element with the id, as use and gradient references name it; null when none has it.
        /// </summary>
        public XmlElement GetElementById(String aId)
        {
            // Every call scans all elements in document order and returns the first one with the
            // id, so each lookup costs time in proportion to the document's size.
            foreach (XmlNode vNode in document.GetElementsByTagName("*"))
            {
                XmlElement vElement = (XmlElement)vNode;
                if (vElement.GetAttribute("id") == aId)
                {
                    return vElement;
                }
            }
            return null;
        }

        public void RegisterPaint(String aId, EWPaint aPaint, Boolean aIsUserSpace)
        {
            paint[aId] = aPaint;
            if (aIsUserSpace)
            {
                userSpacePaint.Add(aId);
            }
        }

        /// <summary>
        /// The paint registered under aId; a gradient that comes later in the document is handled
        /// first. Null when there is none.
        /// </summary>
        public EWPaint GetPaint(String aId)
        {
            XmlElement vElement;
            // Only a gradient element is handled on demand; any other referenced element, or a
            // gradient that registers nothing because it has no stops, gives null.
            if (!paint.ContainsKey(aId) && (vElement = GetElementById(aId)) != null && vElement.LocalName.EndsWith("Gradient"))
            {
                // The gradient handlers do not check InDefs, so a gradient inside defs is
                // registered here as well.
                HandleElement(vElement);
            }
            EWPaint vPaint;
            return paint.TryGetValue(aId, out vPaint) ? vPaint : null;
        }

        public void RegisterStyleSheet(StyleSheet aStyleSheet)
        {
            styleSheets.Add(aStyleSheet);
        }

        public void ApplyStyleSheet(XmlElement aElement, Figure aFigure)
        {
            // Sheets apply in registration order, so for the same property a later sheet's rule
            // overrides an earlier sheet's.
            foreach (StyleSheet vStyleSheet in styleSheets)
            {
                vStyleSheet.ApplyStyle(aElement, aFigure);
            }
        }

        public void ApplyFontStyleSheet(XmlElement aElement, Core.Figure aFigure)
        {
            foreach (StyleSheet vStyleSheet in styleSheets)
            {
                vStyleSheet.ApplyFontStyle(aElement, aFigure);
            }
        }
    }
}
