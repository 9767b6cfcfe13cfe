namespace TelraVo.ModelCssParser.Terms.CssSelector.CssSelectorPseudo
{
    /// <summary>
    /// Names of pseudo-elements.
    /// </summary>
    internal static class CSS
    {
        internal const string SEL_DETAILS_SUMMARY = "details-summary";
        internal const string SEL_DETAILS_CONTENT = "details-content";

        /// <summary>
        /// The CSS 2.1 pseudo-elements (5.12); every other pseudo name in a selector is a
        /// pseudo-class.
        /// </summary>
        internal static readonly string[] PSEUDO_ELEMENTS = new string[] { "first-line", "first-letter", "before", "after" };
    }
}
