/*
 * Turns CSS declarations, kept per property name, into settings on a figure: opacity, fill, stroke
 * and font. Each step acts only on figures of the matching kind and only for properties that are
 * declared, so anything undeclared keeps its earlier value. A subclass registers declarations with
 * RegisterStyle, then calls ApplyStyle or ApplyTextual, and ClearStyles empties the set between
 * elements. The static steps take the declaration dictionary as an argument, so InlineStyles runs
 * the same code over its own dictionary. Small helpers turn a declaration into primitive values,
 * numbers, colours and paints, and url() paints are looked up in the DocumentContext.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using IxdeRia.Core;
using IxdeRia.Graphics;
using TelraVo.ModelCssInterfaces.Data;
using TelraVo.ModelCssInterfaces.Parsed;
using TelraVo.ModelCssInterfaces.Values;

namespace IxdeRia.Import.SVG
{
    public abstract class AbstractStyleHandler
    {
        private readonly DocumentContext context;
        /// <summary>
        /// Holds the declarations to apply next, keyed by property name; it lives as long as the
        /// handler and only ClearStyles empties it.
        /// </summary>
        private readonly Dictionary<String, ICssDeclarationData> styleDictionary;

        protected AbstractStyleHandler(DocumentContext aContext)
        {
            context = aContext;
            styleDictionary = new Dictionary<String, ICssDeclarationData>();
        }

        public void RegisterStyle(ICssDeclarationData vDeclaration)
        {
            // A repeated property overwrites its entry, so of two fill declarations the one
            // registered later is applied.
            styleDictionary[vDeclaration.property] = vDeclaration;
        }

        public void ClearStyles()
        {
            // Without this, declarations matched for the previous element would still be applied
            // to the next figure.
            styleDictionary.Clear();
        }

        protected void ApplyStyle(Core.Figure aFigure)
        {
            // Each step checks the figure's kind itself, so a figure that is not Filled, for
            // example, simply skips the fill step.
            ApplyOpaqueStyle(aFigure);
            ApplyFillStyle(aFigure);
            ApplyStrokeStyle(aFigure);
        }

        private void ApplyOpaqueStyle(Core.Figure aFigure)
        {
            ApplyOpaqueStyle(styleDictionary, aFigure);
        }

        private void ApplyFillStyle(Core.Figure aFigure)
        {
            ApplyFillStyle(styleDictionary, context, aFigure);
        }

        protected void ApplyTextual(Core.Figure aFigure)
        {
            ApplyTextual(styleDictionary, aFigure);
        }

        private void ApplyStrokeStyle(Core.Figure aFigure)
        {
            ApplyStrokeStyle(styleDictionary, context, aFigure);
        }

        /// <summary>
        /// The steps below are shared with InlineStyles, which keeps its declarations the same way.
        /// Each sets only what aStyles declares.
        /// </summary>
        internal static void ApplyOpaqueStyle(Dictionary<String, ICssDeclarationData> aStyles, Core.Figure aFigure)
        {
            Opaque vOpaque = aFigure as Opaque;
            ICssPrimitiveValue vOpacity = Value(aStyles, "opacity");
            // Without a declared opacity the figure keeps what it had, such as the 1 that the
            // shape handler's defaults set.
            if (vOpaque != null && vOpacity != null)
            {
                vOpaque.Opacity = Number(vOpacity);
            }
        }

        internal static void ApplyFillStyle(Dictionary<String, ICssDeclarationData> aStyles, DocumentContext aContext, Core.Figure aFigure)
        {
            Filled vFilled = aFigure as Filled;
            if (vFilled == null)
            {
                return;
            }
            ICssPrimitiveValue vFill = Value(aStyles, "fill");
            if (vFill != null)
            {
                EWPaint vPaint = Paint(vFill, aContext);
                // A fill that resolves to no paint hides the fill; the previous paint stays set
                // but is not shown.
                vFilled.FillVisible = vPaint != null;
                if (vPaint != null)
                {
                    vFilled.FillPaint = vPaint;
                }
            }
            ICssPrimitiveValue vOpacity = Value(aStyles, "fill-opacity");
            // fill-opacity needs a plain colour paint and is ignored on a gradient fill. It reads
            // the paint as it stands after the fill step, so it also acts on a colour set by an
            // earlier call.
            if (vOpacity != null && vFilled.FillPaint != null && vFilled.FillPaint.PaintType == EWPaintType.PAINT_TYPE_COLOR)
            {
                // Example: fill-opacity:0.5 on a red paint sets FillColor to red with alpha 128
                // (0.5 × 255 = 127.5, which rounds to even).
                vFilled.FillColor = WithAlpha(vFilled.FillPaint.Color, Number(vOpacity));
            }
        }

        /// <summary>
        /// A gradient stroke is drawn in the gradient's first colour.
        /// </summary>
        internal static void ApplyStrokeStyle(Dictionary<String, ICssDeclarationData> aStyles, DocumentContext aContext, Core.Figure aFigure)
        {
            Stroked vStroked = aFigure as Stroked;
            if (vStroked == null)
            {
                return;
            }
            ICssPrimitiveValue vValue = Value(aStyles, "stroke");
            if (vValue != null)
            {
                EWPaint vPaint = Paint(vValue, aContext);
                // A value that resolves to no paint turns the outline off; otherwise the outline
                // shows, coloured from the paint's Color.
                vStroked.StrokeVisible = vPaint != null;
                if (vPaint != null)
                {
                    vStroked.StrokeColor = vPaint.Color;
                }
            }
            // Runs after the stroke colour, so that a colour declared in the same set gets this
            // alpha; the null check skips figures that have no colour yet.
            if ((vValue = Value(aStyles, "stroke-opacity")) != null && vStroked.StrokeColor != null)
            {
                vStroked.StrokeColor = WithAlpha(vStroked.StrokeColor, Number(vValue));
            }
            if ((vValue = Value(aStyles, "stroke-width")) != null)
            {
                // Widths are in user units here; the shape handler scales them by the transforms
                // afterwards.
                vStroked.StrokeSize = Number(vValue);
            }
            if ((vValue = Value(aStyles, "stroke-miterlimit")) != null)
            {
                vStroked.MiterLimit = Number(vValue);
            }
            EWLineCap vCap;
            // Matched to the enum member names ignoring case; a word that names no EWLineCap
            // member leaves the cap unchanged.
            if ((vValue = Value(aStyles, "stroke-linecap")) != null && Enum.TryParse(vValue.cssText, true, out vCap))
            {
                vStroked.LineCap = vCap;
            }
            EWLineJoin vJoin;
            if ((vValue = Value(aStyles, "stroke-linejoin")) != null && Enum.TryParse(vValue.cssText, true, out vJoin))
            {
                vStroked.LineJoin = vJoin;
            }
            List<ICssPrimitiveValue> vDashes = Values(aStyles, "stroke-dasharray");
            if (vDashes != null)
            {
                // stroke-dasharray:none arrives as an identifier and clears the pattern; otherwise
                // each length becomes a number, so 5,3 gives {5, 3}.
                vStroked.StrokeDashPattern = vDashes[0].primitiveType == CssPrimitiveValueType.Ident ? null : vDashes.ConvertAll(Number).ToArray();
            }
        }

        /// <summary>
        /// The font, its size and anchor; fill gives the text its colour.
        /// </summary>
        internal static void ApplyTextual(Dictionary<String, ICssDeclarationData> aStyles, Core.Figure aFigure)
        {
            Textual vTextual = aFigure as Textual;
            if (vTextual == null)
            {
                return;
            }
            // Value reads only the first primitive value of a declaration.
            ICssPrimitiveValue vValue = Value(aStyles, "font-family");
            if (vValue != null)
            {
                vTextual.FontName = vValue.getStringValue();
            }
            if ((vValue = Value(aStyles, "font-size")) != null)
            {
                vTextual.FontSize = Number(vValue);
            }
            if ((vValue = Value(aStyles, "text-anchor")) != null)
            {
                // middle centres and end right-aligns; start, or any other word, aligns left.
                vTextual.HorizontalAlignment = vValue.cssText == "middle" ? EWHorizontalAlignment.CENTER
                    : vValue.cssText == "end" ? EWHorizontalAlignment.RIGHT : EWHorizontalAlignment.LEFT;
            }
            // Only a plain colour colours text: a url() fill is not a colour to Color, so the text
            // keeps its colour.
            EWColor vColor = (vValue = Value(aStyles, "fill")) == null ? null : Color(vValue);
            if (vColor != null)
            {
                vTextual.TextFontColor = vColor;
            }
        }

        private static List<ICssPrimitiveValue> Values(Dictionary<String, ICssDeclarationData> aStyles, String aName)
        {
            ICssDeclarationData vDeclaration;
            // An undeclared property gives null, which every caller reads as nothing to apply.
            if (!aStyles.TryGetValue(aName, out vDeclaration))
            {
                return null;
            }
            return Values(vDeclaration);
        }

        /// <summary>
        /// The declaration's value, or each value of a list; null when it holds none.
        /// </summary>
        internal static List<ICssPrimitiveValue> Values(ICssDeclarationData aDeclaration)
        {
            List<ICssPrimitiveValue> vValues = new List<ICssPrimitiveValue>();
            // The list form is read first; the single value is taken only when there is no list.
            ICssPrimitiveValueList vList = aDeclaration.expression.relativeValueList;
            if (vList != null)
            {
                for (int i = 0; i < vList.length; i++)
                {
                    vValues.Add((ICssPrimitiveValue)vList[i]);
                }
            }
            else if (aDeclaration.expression.relativeValue != null)
            {
                vValues.Add(aDeclaration.expression.relativeValue);
            }
            // Returning null rather than an empty list lets callers index [0] without checking the
            // count.
            return vValues.Count == 0 ? null : vValues;
        }

        private static ICssPrimitiveValue Value(Dictionary<String, ICssDeclarationData> aStyles, String aName)
        {
            List<ICssPrimitiveValue> vValues = Values(aStyles, aName);
            // Only the first value is returned; the rest of a list-valued property is ignored
            // here.
            return vValues == null ? null : vValues[0];
        }

        /// <summary>
        /// Absolute lengths in pixels (user units), percentages as fractions, other values as given.
        /// </summary>
        internal static float Number(ICssPrimitiveValue aValue)
        {
            // Example: 50% gives 0.5, and 12px or a plain 12 gives 12; for the absolute units
            // listed, the value itself is asked for Px.
            switch (aValue.primitiveType)
            {
                case CssPrimitiveValueType.In:
                case CssPrimitiveValueType.Cm:
                case CssPrimitiveValueType.Mm:
                case CssPrimitiveValueType.Pt:
                case CssPrimitiveValueType.Pc:
                    return aValue.getFloatValue(CssPrimitiveValueType.Px);
                case CssPrimitiveValueType.Percentage:
                    return aValue.getFloatValue(CssPrimitiveValueType.Percentage) / 100;
                default:
                    return aValue.getFloatValue(aValue.primitiveType);
            }
        }

        /// <summary>
        /// A colour, a url(#id) of a registered paint, or null for none or what is not a colour.
        /// currentColor is black, the initial colour.
        /// </summary>
        private static EWPaint Paint(ICssPrimitiveValue aValue, DocumentContext aContext)
        {
            if (aValue.primitiveType == CssPrimitiveValueType.Uri)
            {
                // The id is looked up without its leading #, matching the plain id attribute that
                // gradients are registered under.
                return aContext.GetPaint(aValue.getStringValue().TrimStart('#'));
            }
            // The comparison ignores case, so currentcolor matches as well.
            EWColor vColor = String.Equals(aValue.cssText, "currentColor", StringComparison.OrdinalIgnoreCase) ? new EWColor() : Color(aValue);
            // The colour is wrapped as a paint, so fill and stroke can treat colours and gradients
            // alike.
            return vColor == null ? null : new EWColorPaint(vColor);
        }

        /// <summary>
        /// rgb(), hex and the CSS 2.1 names arrive as colours; the other SVG colour names arrive as
        /// identifiers and are looked up in StandardColors, which spells gray as grey.
        /// </summary>
        internal static EWColor Color(ICssPrimitiveValue aValue)
        {
            if (aValue.primitiveType == CssPrimitiveValueType.RgbColor)
            {
                // Each channel may be a number or a percentage, and Channel clamps it to 0–255, so
                // rgb(300,0,0) gives red 255.
                ICssRgbColor vColor = aValue.getRGBColorValue();
                return EWColor.FromArgb(Channel(vColor.red), Channel(vColor.green), Channel(vColor.blue));
            }
            // Anything other than rgb() or a name, such as a url, is not a colour here and gives
            // null.
            if (aValue.primitiveType != CssPrimitiveValueType.Ident)
            {
                return null;
            }
            BindingFlags vFlags = BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase;
            String vName = aValue.getStringValue();
            // The name is tried first as written, then with gray spelled grey; the field lookup
            // ignores case.
            FieldInfo vField = typeof(StandardColors).GetField(vName, vFlags) ?? typeof(StandardColors).GetField(vName.Replace("gray", "grey"), vFlags);
            EWColor vNamed = vField == null ? null : vField.GetValue(null) as EWColor;
            return vNamed == null ? null : EWColor.FromArgb(vNamed.A, vNamed.R, vNamed.G, vNamed.B);
        }

        private static int Channel(ICssPrimitiveValue aValue)
        {
            // Example: 50% gives 0.5 × 255 = 127.5; a plain 300 is clamped to 255 on the next
            // line.
            float vValue = aValue.primitiveType == CssPrimitiveValueType.Percentage ? Number(aValue) * 255 : Number(aValue);
            // Math.Round rounds halves to even, so 127.5 becomes 128.
            return (int)Math.Round(Math.Min(255, Math.Max(0, vValue)));
        }

        internal static EWColor WithAlpha(EWColor aColor, float aAlpha)
        {
            // Keeps the colour's RGB and replaces its alpha; the opacity is clamped to 0–1 first,
            // so 1.5 gives 255 and -1 gives 0.
            return EWColor.FromArgb((int)Math.Round(Math.Min(1, Math.Max(0, aAlpha)) * 255), aColor.R, aColor.G, aColor.B);
        }
    }
}
