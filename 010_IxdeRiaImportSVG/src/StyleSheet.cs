using System;
using System.Collections.Generic;
using System.Xml;
using TelraVo.ModelCssInterfaces;
using TelraVo.ModelCssInterfaces.Data;
using TelraVo.ModelCssInterfaces.Dom;
using TelraVo.ModelCssInterfaces.Parsed;


namespace IxdeRia.Import.SVG
{
    /// <summary>
    /// A parsed CSS style sheet whose rulesets are matched against XML elements through selectors.
    /// </summary>
    public class StyleSheet : AbstractStyleHandler
    {
        private readonly List<ICssRulesetData> rulesets;
        private readonly ICssStylesheetData stylesheet;
        /// <summary>
        /// Static fields, so they are shared by every style sheet instance.
        /// </summary>
        private static Predicate<ICssMedium> mediumFilter;
        private static PseudoElements pseudoElements;

        /**
         * Applies matching selector style for aElement to aFigure.
         */
        public void ApplyStyle(XmlElement aElement, Drawing.Core.Figure aFigure)
        {
        }

        /**
         * Applies matching selector style for aElement to aFigure.
         */
        public void ApplyFontStyle(XmlElement aElement, Drawing.Core.Figure aFigure)
        {
        }

        /// <summary>
        /// Collects the declarations of every ruleset that matches aElement, so the inherited apply
        /// methods can use them.
        /// </summary>
        public void RegisterStylesForElement(XmlElement aElement)
        {
        }
    }
}
