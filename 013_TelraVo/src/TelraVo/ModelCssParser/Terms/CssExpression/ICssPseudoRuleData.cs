using TelraVo.ModelCssInterfaces.Data;

namespace TelraVo.ModelCssParser.Terms.CssExpression
{
    /// <summary>
    /// Part of a ruleset's data that holds the pseudo-elements its selectors name.
    /// </summary>
    internal interface ICssPseudoRuleData
    {
        ICssPseudoElementData pseudoElements { get; }
    }
}
