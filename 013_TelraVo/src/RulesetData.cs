using TelraVo.ModelCssInterfaces.Data;
using TelraVo.ModelCssInterfaces.Inherited;
using TelraVo.ModelCssParser.Printable;
using TelraVo.ModelCssInterfaces.Parsed;
using TelraVo.ModelCssParser;
using TelraVo.ModelCssParser.Terms.CssExpression;
using TelraVo.ModelCssView;

#region class: Decl Data

internal sealed class RulesetData : CssIterators.OutputBlock, ICssRulesetData
{
    internal RulesetData( ICssRuleset ruleset )
      : base( ruleset )
    {
    }

    /// <summary>
    /// Looks only at the first selector of the compound and throws InvalidCastException if the
    /// selector shapes differ; any combinator other than descendant makes siblings matter.
    /// </summary>
    public bool siblingElementsAreSignificant
    {
        get { return ((ICssDirectionalSelector)((ICssCompoundSelector)((ICssRuleset)cast).selector).selectors[0]).combinator != Combinator.descendantOf; }
    }

    public ICssPseudoElementData pseudoElements
    {
        get
        {
            // Returns the first pseudo-rule child found, or null when the block has none.
            foreach (IOutput x in this)
                if ( x is ICssPseudoRuleData )
                    return ((ICssPseudoRuleData)x).pseudoElements;

            return null;
        }
    }

    public ICssDeclarationsData declarations
    {
        get
        {
            // Returns the first declarations block; later ones are ignored.
            foreach (IOutput x in this)
                if ( x is ICssDeclarationsData )
                    return (ICssDeclarationsData)x;

            return null;
        }
    }
}

#endregion
