/*
 * Wraps a parsed ruleset as data for the cascade. It matches the ruleset's selectors against a DOM
 * element and reports the specificity of the best match. It prints as the pseudo-elements its
 * selectors name, followed by its declarations. Matching splits each selector into simple
 * selectors and combinators and works from the last one, which must fit the element itself, back
 * through parents, ancestors or previous siblings. The pseudoElements and declarations properties
 * find their parts among the items this block enumerates.
 */
using TelraVo.ModelCssInterfaces.Data;
using TelraVo.ModelCssInterfaces.Inherited;
using TelraVo.ModelCssParser.Printable;
using TelraVo.ModelCssInterfaces.Parsed;
using TelraVo.ModelCssParser;
using TelraVo.ModelCssParser.Terms.CssExpression;
using TelraVo.ModelCssView;
using System.Collections.Generic;
using System.Linq;
using TelraVo.ModelCssInterfaces.Dom;
using TelraVo.ModelCssParser.Terms.CssSelector.CssSelectorPseudo;

#region class: Decl Data

internal sealed class RulesetData : CssIterators.OutputBlock, ICssRulesetData
{
    internal RulesetData( ICssRuleset ruleset )
      : base( ruleset )
    {
    }

    /// <summary>
    /// Looks only at the first combinator of the first selector; any combinator other than
    /// descendant makes siblings matter.
    /// </summary>
    public bool siblingElementsAreSignificant
    {
        get
        {
            // Needs at least one selector, because First throws InvalidOperationException when
            // there is none.
            ICssSelectorExtra vFirst = ((ICssRuleset)cast).selectors.First().extraSelectors.FirstOrDefault();
            // A null combinator is the descendant step; for example, ul > li gives true and ul li
            // gives false.
            return vFirst != null && vFirst.combinator != null;
        }
    }

    /// <summary>
    /// Specificity of the most specific selector that matches the element, or null when none
    /// does. A selector that names a pseudo-element matches only when that pseudo-element is
    /// asked for.
    /// </summary>
    public ICssSpecificityData matchesSelectors(IDomElement domElement, ICssPseudoElementData pseudoElements)
    {
        Specificity vBest = null;
        foreach (ICssSelector vSelector in ((ICssRuleset)cast).selectors)
        {
            // vSimples[i] and vCombinators[i − 1] pair up: that combinator joins simple i − 1 to
            // simple i. For example, div > p a gives the simples div, p, a and the combinators
            // '>', null.
            List<ICssSelectorSimple> vSimples = new List<ICssSelectorSimple>();
            List<char?> vCombinators = new List<char?>();
            vSimples.Add(vSelector.simpleSelector);
            foreach (ICssSelectorExtra vExtra in vSelector.extraSelectors)
            {
                vCombinators.Add(vExtra.combinator);
                vSimples.Add(vExtra.simpleSelector);
            }
            // Only the last simple selector's pseudo-element counts, because that simple selector
            // is the subject.
            string vPseudoElement = pseudoElementOf(vSimples[vSimples.Count - 1]);
            // A selector with a pseudo-element needs that name in the requested set; a null set
            // rules out every such selector.
            if ((vPseudoElement != null && (pseudoElements == null || !pseudoElements.contains(vPseudoElement)))
                || !matches(vSimples, vCombinators, vSimples.Count - 1, domElement))
                continue;
            Specificity vSpecificity = specificity(vSimples);
            // Strictly greater, so among equally specific selectors the first one found is kept.
            if (vBest == null || vSpecificity.CompareTo(vBest) > 0)
                vBest = vSpecificity;
        }
        return vBest;
    }

    /// <summary>
    /// Whether the element matches the simple selector at the index and the ones before it, joined
    /// by their combinators: ancestor for none, parent for '>', previous sibling for '+'.
    /// </summary>
    static bool matches(List<ICssSelectorSimple> simples, List<char?> combinators, int index, IDomElement element)
    {
        // A null element, reached past the root or before the first sibling, ends the chain
        // without a match.
        if (element == null || !matches(simples[index], element))
            return false;
        if (index == 0)
            return true;
        char? vCombinator = combinators[index - 1];
        // '+' looks only at the directly previous sibling.
        if (vCombinator == '+')
            return matches(simples, combinators, index - 1, element.previousSibling);
        if (vCombinator == '>')
            return matches(simples, combinators, index - 1, element.parent);
        // The descendant step tries each ancestor in turn, from the parent upward, so a nearer
        // ancestor that fails does not end the search.
        for (IDomElement vAncestor = element.parent; vAncestor != null; vAncestor = vAncestor.parent)
            if (matches(simples, combinators, index - 1, vAncestor))
                return true;
        return false;
    }

    /// <summary>
    /// Element name, ids, classes, attributes and :first-child; other pseudo-classes never match
    /// and pseudo-elements are left to the caller.
    /// </summary>
    static bool matches(ICssSelectorSimple simple, IDomElement element)
    {
        // Element names compare with ordinal string equality, so their case must match the
        // element's tagName.
        if (simple.elementNameIdentifier != null && simple.elementNameIdentifier != element.tagName)
            return false;
        foreach (ICssSelectorSimpleQualifier vQualifier in simple.qualifiers)
        {
            // An element without the attribute fails too, because a null never equals the wanted
            // id.
            if (vQualifier.id != null && element.getAttribute("id") != vQualifier.id)
                return false;
            // A class matches one whitespace-separated word of the class attribute; for example,
            // .b matches class="a b".
            if (vQualifier.@class != null && !words(element.getAttribute("class")).Contains(vQualifier.@class))
                return false;
            if (vQualifier.attrib != null && !matches(vQualifier.attrib, element.getAttribute(vQualifier.attrib.ident)))
                return false;
            if (vQualifier.pseudo != null && !CSS.PSEUDO_ELEMENTS.Contains(vQualifier.pseudo.id)
                && (vQualifier.pseudo.id != "first-child" || element.previousSibling != null))
                return false;
        }
        return true;
    }

    static bool matches(ICssSelectorSimpleQualifierAttrib attrib, string value)
    {
        // The wanted value is the identifier, or else the string form.
        string vWanted = attrib.matchIdent ?? attrib.matchString;
        // A missing attribute fails every form, presence included.
        if (value == null)
            return false;
        if (attrib.equals)
            return value == vWanted;
        if (attrib.includes)
            return words(value).Contains(vWanted);
        // |= matches the value itself or the value followed by '-'; for example, lang|=en matches
        // en and en-US but not english.
        if (attrib.dashmatch)
            return value == vWanted || value.StartsWith(vWanted + "-");
        // With no operator, presence alone decides, and that was already checked above.
        return true;
    }

    static string[] words(string value)
    {
        // Splits on space, tab, CR, LF and form feed and drops empty parts, so a double space
        // gives no empty word.
        return value == null ? new string[0] : value.Split(new char[] { ' ', '\t', '\r', '\n', '\f' }, System.StringSplitOptions.RemoveEmptyEntries);
    }

    static string pseudoElementOf(ICssSelectorSimple simple)
    {
        foreach (ICssSelectorSimpleQualifier vQualifier in simple.qualifiers)
            if (vQualifier.pseudo != null && CSS.PSEUDO_ELEMENTS.Contains(vQualifier.pseudo.id))
                return vQualifier.pseudo.id;
        return null;
    }

    /// <summary>
    /// Ids; classes, attributes and pseudo-classes; element names and pseudo-elements (CSS 2.1
    /// 6.4.3).
    /// </summary>
    static Specificity specificity(List<ICssSelectorSimple> simples)
    {
        // Counts across every simple selector in the chain. For example, ul#nav li.item:hover
        // gives 1 id, 2 at class level and 2 element names.
        int vIds = 0;
        int vClasses = 0;
        int vElements = 0;
        foreach (ICssSelectorSimple vSimple in simples)
        {
            vElements += vSimple.elementNameIdentifier != null ? 1 : 0;
            foreach (ICssSelectorSimpleQualifier vQualifier in vSimple.qualifiers)
            {
                // Each qualifier counts once: ids as ids, pseudo-elements together with element
                // names, and everything else at class level.
                if (vQualifier.id != null)
                    vIds++;
                else if (vQualifier.pseudo != null && CSS.PSEUDO_ELEMENTS.Contains(vQualifier.pseudo.id))
                    vElements++;
                else
                    vClasses++;
            }
        }
        return new Specificity(vIds, vClasses, vElements);
    }

    /// <summary>
    /// The pseudo-elements its selectors name, and the declarations.
    /// </summary>
    protected override IEnumerable<IOutput> GetChildren()
    {
        ICssRuleset vRuleset = (ICssRuleset)cast;
        // Takes the pseudo-element of each selector's last simple selector and leaves out
        // selectors that name none.
        yield return new PseudoElementData(vRuleset.selectors.Select(delegate(ICssSelector selector)
            { return pseudoElementOf(selector.extraSelectors.Any() ? selector.extraSelectors.Last().simpleSelector : selector.simpleSelector); })
            .Where(delegate(string name) { return name != null; }));
        yield return new DeclarationSequence(vRuleset.declarations);
    }

    protected override Output.Delimiters GetDelimiters()
    {
        return Output.Delimiters.Struct;
    }

    public ICssPseudoElementData pseudoElements
    {
        get
        {
            // Returns the first item that carries pseudo-element data, which GetChildren yields
            // first; it returns null when there is none.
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
            foreach (IOutput x in this)
                if ( x is ICssDeclarationsData )
                    return (ICssDeclarationsData)x;

            return null;
        }
    }
}

#endregion
