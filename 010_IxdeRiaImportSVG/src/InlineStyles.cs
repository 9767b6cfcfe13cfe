using System;
using System.Collections.Generic;
using TelraVo.ModelCssInterfaces.Data;
using TelraVo.ModelCssInterfaces.Parsed;
using TelraVo.ModelCssParserImplementation.Data;
using TelraVo.ModelCssParserImplementation.Values;

namespace IxdeRia.Import.SVG
{
    /// <summary>
    /// Parses a style attribute string and applies its CSS declarations to a figure.
    /// </summary>
    public class InlineStyles
    {
        private readonly DocumentContext context;
        private readonly Dictionary<String, ICssDeclarationData> styleDictionary;

        public InlineStyles(DocumentContext aContext)
        {
        }

        /// <summary>
        /// The overload without a figure only records the declarations.
        /// </summary>
        public void ApplyStyle(String aStyle)
        {
        }

        public void ApplyStyle(Core.Figure aFigure, String aStyle)
        {
        }

        /// <summary>
        /// Applies only the font and text declarations, separately from fill and stroke.
        /// </summary>
        public void ApplyFontStyle(Core.Figure aFigure, String aStyle)
        {
        }

        private void ApplyTextual(Core.Figure aFigure)
        {
        }

        private void ApplyOpaqueStyle(Core.Figure aFigure)
        {
        }

        /// <summary>
        /// Applies only to figures that hold text.
        /// </summary>
        private void ApplyTextualStyle(Core.Figure aFigure)
        {
        }

        private void ApplyFillStyle(Core.Figure aFigure)
        {
        }

        private void ApplyStrokeStyle(Core.Figure aFigure)
        {
        }
    }
}
