using TelraVo.ModelCssInterfaces.Data;
using TelraVo.ModelCssInterfaces.Parsed;
using TelraVo.ModelCssInterfaces.Dom;
namespace TelraVo.ModelCssData
{
    public static class CssDataFactory
    {
        /// <summary>
        /// Shared instance for specificity given to a style attribute rather than a selector; it
        /// stays null until code elsewhere assigns it.
        /// </summary>
        public static ICssSpecificityData styleAttributeSpecificity;
        /// <summary>
        /// Shared pseudo-element set standing for "none"; null until assigned.
        /// </summary>
        public static ICssPseudoElementData emptyPseudoElements;
    }
}
