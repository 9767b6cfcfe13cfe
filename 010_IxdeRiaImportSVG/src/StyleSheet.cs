/*
 * Holds the rulesets of one style element and applies to each element the rulesets whose selectors
 * match it. Matching declarations are registered lowest specificity first, so higher ones
 * overwrite them, and the inherited steps then apply them to the figure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using TelraVo.ModelCssData;
using TelraVo.ModelCssInterfaces;
using TelraVo.ModelCssInterfaces.Data;
using TelraVo.ModelCssInterfaces.Dom;
using TelraVo.ModelCssInterfaces.Parsed;


namespace IxdeRia.Import.SVG
{
    public class StyleSheet : AbstractStyleHandler
    {
        private readonly List<ICssRulesetData> rulesets;
        private readonly ICssStylesheetData stylesheet;
        /// <summary>
        /// Shared by all instances: the first construction sets it to accept every medium, and it
        /// stays that way.
        /// </summary>
        private static Predicate<ICssMedium> mediumFilter;
        private static PseudoElements pseudoElements;

        /// <summary>
        /// Parses aText, the content of a style element; rulesets of every medium are kept.
        /// </summary>
        public StyleSheet(DocumentContext aContext, String aText) : base(aContext)
        {
            mediumFilter = mediumFilter ?? (_ => true);
            stylesheet = new StylesheetData(new CssLoader().load(aText).stylesheet);
            rulesets = stylesheet.getRulesets(mediumFilter);
        }

        /**
         * Applies matching selector style for aElement to aFigure.
         */
        public void ApplyStyle(XmlElement aElement, Core.Figure aFigure)
        {
            // The declaration set belongs to the sheet and is reused for each element, so it must
            // be emptied before matching the next one.
            ClearStyles();
            RegisterStylesForElement(aElement);
            ApplyStyle(aFigure);
        }

        /**
         * Applies matching selector style for aElement to aFigure.
         */
        public void ApplyFontStyle(XmlElement aElement, Core.Figure aFigure)
        {
            ClearStyles();
            RegisterStylesForElement(aElement);
            ApplyTextual(aFigure);
        }

        public void RegisterStylesForElement(XmlElement aElement)
        {
            // Wrapping builds the element's ancestor chain, which descendant and child selectors
            // match against.
            DomElement vElement = new DomElement(aElement);
            var vMatches = new List<KeyValuePair<ICssSpecificityData, ICssRulesetData>>();
            foreach (ICssRulesetData vRuleset in rulesets)
            {
                // A null result is taken as no match; otherwise it is the specificity used for
                // ordering below.
                ICssSpecificityData vSpecificity = vRuleset.matchesSelectors(vElement, CssDataFactory.emptyPseudoElements);
                if (vSpecificity != null)
                {
                    vMatches.Add(new KeyValuePair<ICssSpecificityData, ICssRulesetData>(vSpecificity, vRuleset));
                }
            }
            // A stable sort: of equal specificity, the later ruleset is registered last and wins.
            foreach (var vMatch in vMatches.OrderBy(_ => _.Key))
            {
                foreach (ICssDeclarationData vDeclaration in vMatch.Value.declarations.enumerated)
                {
                    RegisterStyle(vDeclaration);
                }
            }
        }
    }
}
