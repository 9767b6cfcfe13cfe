using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Import.SVG;

namespace IxdeRia.Import.SVG.Handlers
{
    /// <summary>
    /// Common handling for drawable shapes: defaults, style sheets, inline style, stroke and text.
    /// </summary>
    public abstract class AbstractShapeElementHandler : AbstractElementHandler
    {
        /// <summary>
        /// The attributes that style an element as a declaration of the same name would.
        /// </summary>
        private static readonly String[] PRESENTATION_ATTRIBUTES = { "fill", "fill-opacity", "stroke", "stroke-width", "stroke-opacity",
            "stroke-dasharray", "stroke-linecap", "stroke-linejoin", "stroke-miterlimit", "opacity", "font-family", "font-size",
            "text-anchor", "stop-color", "stop-opacity" };

        public override void HandleElement(XmlElement aElement, DocumentContext aContext, Core.Figure aFigure)
        {
            ApplyDefaults(aFigure);
            HandleStyle(aElement, aContext, aFigure);
            if (aFigure is Core.Stroked)
            {
                HandleStroked(aElement, aContext, (Core.Stroked)aFigure);
            }
            aContext.CurrentFigure.AddFigure(aFigure);
        }

        /// <summary>
        /// Sets the figure's default values first, so that explicit styles can then override them.
        /// SVG fills a shape black and draws no outline unless it is told otherwise.
        /// </summary>
        public virtual void ApplyDefaults(Core.Figure aFigure)
        {
            Filled vFilled = aFigure as Filled;
            if (vFilled != null)
            {
                vFilled.FillVisible = true;
                vFilled.FillColor = new EWColor();
            }
            Core.Stroked vStroked = aFigure as Core.Stroked;
            if (vStroked != null)
            {
                vStroked.StrokeVisible = false;
                vStroked.StrokeColor = new EWColor();
                vStroked.StrokeSize = 1;
                vStroked.StrokeDashPattern = null;
                vStroked.LineCap = EWLineCap.BUTT;
                vStroked.LineJoin = EWLineJoin.MITER;
                vStroked.MiterLimit = 4;
            }
            Opaque vOpaque = aFigure as Opaque;
            if (vOpaque != null)
            {
                vOpaque.Opacity = 1;
            }
        }

        /// <summary>
        /// The stroke width and dashes grow with the scale of the element's transforms.
        /// </summary>
        public virtual void HandleStroked(XmlElement aElement, DocumentContext aContext, Core.Stroked aStroked)
        {
            float vScale = Scale(aContext);
            aStroked.StrokeSize = aStroked.StrokeSize * vScale;
            if (aStroked.StrokeDashPattern != null)
            {
                aStroked.StrokeDashPattern = Array.ConvertAll(aStroked.StrokeDashPattern, _ => _ * vScale);
            }
        }

        /// <summary>
        /// From the outermost ancestor to the element, each level's attributes, matching style sheet
        /// rules and style attribute are applied in turn, so the nearest declaration wins.
        /// </summary>
        public virtual void HandleStyle(XmlElement aElement, DocumentContext aContext, Core.Figure aFigure)
        {
            foreach (XmlElement vElement in StyleChain(aElement))
            {
                new InlineStyles(aContext).ApplyStyle(aFigure, PresentationStyle(vElement));
                aContext.ApplyStyleSheet(vElement, aFigure);
                new InlineStyles(aContext).ApplyStyle(aFigure, vElement.GetAttribute("style"));
            }
        }

        public virtual void HandleFontStyle(XmlElement aElement, DocumentContext aContext, Core.Figure aFigure)
        {
            foreach (XmlElement vElement in StyleChain(aElement))
            {
                new InlineStyles(aContext).ApplyFontStyle(aFigure, PresentationStyle(vElement));
                aContext.ApplyFontStyleSheet(vElement, aFigure);
                new InlineStyles(aContext).ApplyFontStyle(aFigure, vElement.GetAttribute("style"));
            }
        }

        /// <summary>
        /// aTextual is the textual figure. Its font comes from the styles; its size is given in
        /// user units and grows with the transforms' scale.
        /// </summary>
        public virtual void HandleTextual(XmlElement aElement, DocumentContext aContext, Core.Textual aTextual)
        {
            HandleFontStyle(aElement, aContext, (Core.Figure)aTextual);
            aTextual.FontSize = aTextual.FontSize * Scale(aContext);
        }

        /// <summary>
        /// The element's presentation attributes as a style declaration list.
        /// </summary>
        public static String PresentationStyle(XmlElement aElement)
        {
            StringBuilder vStyle = new StringBuilder();
            foreach (String vName in PRESENTATION_ATTRIBUTES)
            {
                if (aElement.HasAttribute(vName))
                {
                    vStyle.Append(vName).Append(':').Append(aElement.GetAttribute(vName)).Append(';');
                }
            }
            return vStyle.ToString();
        }

        /// <summary>
        /// The element and the ancestors it inherits style from, outermost first. Content drawn for
        /// a use element inherits from the use element rather than from its defs.
        /// </summary>
        private static List<XmlElement> StyleChain(XmlElement aElement)
        {
            List<XmlElement> vChain = new List<XmlElement>();
            XmlElement vUse = UseHandler.UseElement.Value;
            for (XmlElement vElement = aElement; vElement != null; vElement = vElement.ParentNode as XmlElement)
            {
                if (vElement.LocalName == "defs" && vUse != null)
                {
                    vElement = vUse;
                    vUse = null;
                }
                vChain.Insert(0, vElement);
            }
            return vChain;
        }

        /// <summary>
        /// The element's transforms as one matrix.
        /// </summary>
        protected static EWAffineTransform Transform(DocumentContext aContext)
        {
            return TransformBuilder.Combine(aContext.TransformStack);
        }

        /// <summary>
        /// How much the transforms grow a length on average: the root of the area they scale by.
        /// </summary>
        protected static float Scale(DocumentContext aContext)
        {
            EWAffineTransform vMatrix = Transform(aContext);
            return (float)Math.Sqrt(Math.Abs(vMatrix.m00 * vMatrix.m11 - vMatrix.m01 * vMatrix.m10));
        }

        /// <summary>
        /// Places the rectangle (x, y, aWidth, aHeight) of user space on aFigure: its centre goes
        /// through the transforms, its sides are scaled, and a figure that turns is turned by the
        /// transforms' rotation.
        /// </summary>
        protected static void SetBounds(SizeableFromBounds aFigure, DocumentContext aContext, float x, float y, float aWidth, float aHeight)
        {
            EWAffineTransform vMatrix = Transform(aContext);
            EWPoint vCenter = new EWPoint(x + aWidth / 2, y + aHeight / 2);
            vMatrix.Transform(vCenter);
            float vWidth = aWidth * (float)Math.Sqrt(vMatrix.m00 * vMatrix.m00 + vMatrix.m10 * vMatrix.m10);
            float vHeight = aHeight * (float)Math.Sqrt(vMatrix.m01 * vMatrix.m01 + vMatrix.m11 * vMatrix.m11);
            aFigure.SetBounds(new EWRectangle(vCenter.x - vWidth / 2, vCenter.y - vHeight / 2, vWidth, vHeight));
            float vAngle = (float)(Math.Atan2(vMatrix.m10, vMatrix.m00) * 180 / Math.PI);
            if (vAngle != 0 && aFigure is Rotatable)
            {
                ((Rotatable)aFigure).Rotation = vAngle;
            }
        }

        /// <summary>
        /// A figure for the path of user space, mapped through the transforms: a shape when the
        /// path ends closed, a line otherwise.
        /// </summary>
        protected static Core.Figure CreatePathFigure(EWPath aPath, DocumentContext aContext)
        {
            EWAffineTransform vMatrix = Transform(aContext);
            for (int i = 0; i < aPath.Count(); i++)
            {
                vMatrix.Transform(aPath.GetPointAt(i));
            }
            return aPath.Closed ? (Core.Figure)new PathShapeFigure(aPath) : new PathLineFigure(aPath);
        }
    }
}
