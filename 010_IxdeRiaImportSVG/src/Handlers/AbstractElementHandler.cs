using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Import.SVG;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Base for elements that produce a figure: CreateFigure builds it, then the three-argument
    /// overload fills it in.
    /// </summary>
    public abstract class AbstractElementHandler : IxdeRia.Import.SVG.ElementHandler
    {
        private static readonly Regex NUMBER = new Regex(@"[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?");

        public abstract Core.Figure CreateFigure(XmlElement aElement, DocumentContext aContext);

        /// <summary>
        /// Nothing is created inside defs. The element's transforms apply while its figure is
        /// created and filled in, and to everything created below it.
        /// </summary>
        public void HandleElement(XmlElement aElement, DocumentContext aContext)
        {
            if (aContext.InDefs)
            {
                return;
            }
            List<EWAffineTransform> vTransforms = new List<EWAffineTransform>();
            if (SupportsTransformations)
            {
                TransformBuilder.CreateTransforms(aElement.GetAttribute("transform"), vTransforms);
            }
            aContext.PushTransforms(vTransforms);
            Core.Figure vFigure = CreateFigure(aElement, aContext);
            if (vFigure != null)
            {
                HandleElement(aElement, aContext, vFigure);
            }
            aContext.PopTransform(vTransforms.Count);
        }

        /// <summary>
        /// Handlers that return false ignore the element's transform attribute.
        /// </summary>
        public virtual Boolean SupportsTransformations
        {
            get
            {
                return true;
            }
        }

        public virtual void HandleElement(XmlElement aElement, DocumentContext aContext, Core.Figure aFigure)
        {
        }

        /// <summary>
        /// The element's xlink:href, or its plain href as SVG 2 writes it.
        /// </summary>
        public static String Href(XmlElement aElement)
        {
            String vHref = aElement.GetAttribute("href", "http://www.w3.org/1999/xlink");
            return vHref.Length > 0 ? vHref : aElement.GetAttribute("href");
        }

        /// <summary>
        /// The numbers of a list such as a points, viewBox or transform argument, in order.
        /// </summary>
        public static List<float> ParseNumbers(String aText)
        {
            List<float> vNumbers = new List<float>();
            foreach (Match vMatch in NUMBER.Matches(aText ?? String.Empty))
            {
                vNumbers.Add(float.Parse(vMatch.Value, CultureInfo.InvariantCulture));
            }
            return vNumbers;
        }

        /// <summary>
        /// A length attribute in user units (pixels at 96 per inch); a percentage is taken of
        /// aReference, a missing value is 0.
        /// </summary>
        public static float ParseLength(String aValue, float aReference)
        {
            Match vMatch = NUMBER.Match(aValue ?? String.Empty);
            if (!vMatch.Success)
            {
                return 0;
            }
            float vValue = float.Parse(vMatch.Value, CultureInfo.InvariantCulture);
            switch (aValue.Substring(vMatch.Index + vMatch.Length).Trim())
            {
                case "%":
                    return vValue * aReference / 100;
                case "in":
                    return vValue * 96;
                case "cm":
                    return vValue * 96 / 2.54f;
                case "mm":
                    return vValue * 96 / 25.4f;
                case "pt":
                    return vValue * 96 / 72;
                case "pc":
                    return vValue * 16;
                default:
                    return vValue;
            }
        }
    }
}
