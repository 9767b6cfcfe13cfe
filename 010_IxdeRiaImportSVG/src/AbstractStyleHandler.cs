using System;
using System.Collections.Generic;
using TelraVo.ModelCssInterfaces.Data;
using TelraVo.ModelCssInterfaces.Parsed;

namespace IxdeRia.Import.SVG
{
    /// <summary>
    /// Base for style sources that keep CSS declarations keyed by string and apply them to figures
    /// through the document context.
    /// </summary>
    public abstract class AbstractStyleHandler
    {
        private readonly DocumentContext context;
        /// <summary>
        /// Declarations registered by name; ClearStyles empties this map so a later element does
        /// not inherit an earlier element's declarations.
        /// </summary>
        private readonly Dictionary<String, ICssDeclarationData> styleDictionary;

        protected AbstractStyleHandler(DocumentContext aContext)
        {
        }

        public void RegisterStyle(ICssDeclarationData vDeclaration)
        {
        }

        public void ClearStyles()
        {
        }

        /// <summary>
        /// Entry point for subclasses; the private opaque, fill and stroke steps stay private so
        /// this method controls their order.
        /// </summary>
        protected void ApplyStyle(Drawing.Core.Figure aFigure)
        {
        }

        private void ApplyOpaqueStyle(Drawing.Core.Figure aFigure)
        {
        }

        private void ApplyFillStyle(Drawing.Core.Figure aFigure)
        {
        }

        protected void ApplyTextual(Drawing.Core.Figure aFigure)
        {
        }

        private void ApplyStrokeStyle(Drawing.Core.Figure aFigure)
        {
        }
    }
}
