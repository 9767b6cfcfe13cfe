/*
 * Parses style text, either a style attribute or presentation attributes written as declarations,
 * and applies it to a figure through the shared steps of AbstractStyleHandler. Declarations gather
 * in one dictionary per instance, so a later declaration of a property overrides an earlier one,
 * also across calls on the same instance.
 */
using System;
using System.Collections.Generic;
using TelraVo.ModelCssInterfaces.Data;
using TelraVo.ModelCssInterfaces.Parsed;

namespace IxdeRia.Import.SVG
{
    public class InlineStyles
    {
        private readonly DocumentContext context;
        private readonly Dictionary<String, ICssDeclarationData> styleDictionary;

        public InlineStyles(DocumentContext aContext)
        {
            context = aContext;
            styleDictionary = new Dictionary<String, ICssDeclarationData>();
        }

        public void ApplyStyle(String aStyle)
        {
            // Null or empty text adds nothing and leaves the gathered declarations as they are.
            if (String.IsNullOrEmpty(aStyle))
            {
                return;
            }
            foreach (ICssDeclarationData vDeclaration in new DeclarationSequence(new CssLoader().loadDeclarations(aStyle).declarations).enumerated)
            {
                // Example: fill:red;fill:blue leaves fill as blue.
                styleDictionary[vDeclaration.property] = vDeclaration;
            }
        }

        public void ApplyStyle(Core.Figure aFigure, String aStyle)
        {
            ApplyStyle(aStyle);
            // Font properties are not applied here; ApplyFontStyle applies them.
            ApplyOpaqueStyle(aFigure);
            ApplyFillStyle(aFigure);
            ApplyStrokeStyle(aFigure);
        }

        public void ApplyFontStyle(Core.Figure aFigure, String aStyle)
        {
            ApplyStyle(aStyle);
            ApplyTextualStyle(aFigure);
        }

        private void ApplyTextual(Core.Figure aFigure)
        {
            AbstractStyleHandler.ApplyTextual(styleDictionary, aFigure);
        }

        private void ApplyOpaqueStyle(Core.Figure aFigure)
        {
            AbstractStyleHandler.ApplyOpaqueStyle(styleDictionary, aFigure);
        }

        private void ApplyTextualStyle(Core.Figure aFigure)
        {
            if (aFigure is Core.Textual)
            {
                ApplyTextual(aFigure);
            }
        }

        private void ApplyFillStyle(Core.Figure aFigure)
        {
            AbstractStyleHandler.ApplyFillStyle(styleDictionary, context, aFigure);
        }

        private void ApplyStrokeStyle(Core.Figure aFigure)
        {
            AbstractStyleHandler.ApplyStrokeStyle(styleDictionary, context, aFigure);
        }
    }
}
