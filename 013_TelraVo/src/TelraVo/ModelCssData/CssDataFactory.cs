using TelraVo.ModelCssInterfaces.Data;
using TelraVo.ModelCssInterfaces.Parsed;
using TelraVo.ModelCssInterfaces.Dom;
namespace TelraVo.ModelCssData
{
    public static class CssDataFactory
    {
        /// <summary>
        /// Shared instance for specificity given to a style attribute rather than a selector.
        /// </summary>
        public static ICssSpecificityData styleAttributeSpecificity = Specificity.Empty;
        /// <summary>
        /// Shared pseudo-element set standing for "none".
        /// </summary>
        public static ICssPseudoElementData emptyPseudoElements = new PseudoElementData();
    }
}
