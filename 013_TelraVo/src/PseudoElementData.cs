/*
 * Keeps a list of pseudo-element names. The list serves as a filter of which pseudo-elements a
 * match asks for, and as the pseudo-element part of a ruleset's printed data. New objects come
 * from appending two lists, which merges and sorts them, or from selecting the names that a
 * predicate keeps. No instance changes its list once construction is finished.
 */
using System.Collections.Generic;
using TelraVo.ModelCssParser.Terms.CssSelector.CssSelectorPseudo;
using TelraVo.ModelCssParser.Terms.CssSelector;
using TelraVo.ModelCssInterfaces.Data;
using TelraVo.ModelCssInterfaces.Dom;
using TelraVo.ModelCssView;
using TelraVo.ModelCssParser.Printable;
using TelraVo.ModelCssParser.Terms.CssExpression;

/// <summary>
/// Names of pseudo-elements; as a part of a ruleset's data it holds those its selectors name, and
/// prints them as one line.
/// </summary>
internal sealed class PseudoElementData : ICssPseudoElementData, ICssPseudoRuleData, IOutput
{
    readonly List<string> _pseudoElements;

    public PseudoElementData()
    {
        _pseudoElements=new List<string>();
    }

    internal PseudoElementData( IEnumerable<string> pseudoElements )
    {
        _pseudoElements=new List<string>(pseudoElements);
    }

    /// <summary>
    /// Keeps duplicates; for example, [before] appended to [after, before] gives after, before,
    /// before.
    /// </summary>
    public PseudoElementData(PseudoElementData starter, PseudoElementData other)
    {
        _pseudoElements=new List<string>();

        _pseudoElements.AddRange(starter._pseudoElements);

        _pseudoElements.AddRange(other._pseudoElements);

        _pseudoElements.Sort();
    }

    /// <summary>
    /// The predicate parameter only tells this constructor apart from the others; it is not called.
    /// </summary>
    PseudoElementData( PseudoElementData other, PseudoElements __ )
    {
        // Copies the other object's list, so the additions below are seen only through this one.
        _pseudoElements=new List<string>(other._pseudoElements);

        addDetailsElements();
    }

    public ICssPseudoElementData append( ICssPseudoElementData rhs )
    {
        // Throws InvalidCastException when rhs is some other implementation of
        // ICssPseudoElementData.
        return new PseudoElementData( this, (PseudoElementData)rhs );
    }

    public ICssPseudoElementData select( PseudoElements predicate )
    {
        // Keeps the source order; unlike append, nothing is sorted.
        return new PseudoElementData( _pseudoElements.FindAll( delegate( string name ) { return predicate( name ); } ) );
    }

    public bool contains( string pseudoElement )
    {
        return _pseudoElements.Contains( pseudoElement );
    }

    public ICssPseudoElementData pseudoElements
    {
        get { return this; }
    }

    public void toString( Output output )
    {
        // Names are joined with single spaces, so an empty list prints an empty string.
        output.appendString( string.Join( " ", _pseudoElements ) );
    }

    public bool isEmpty
    {
        get { return _pseudoElements.Count == 0; }
    }

    void addDetailsElements()
    {
        // Adds both details names unless the summary name is already present; for example, an
        // empty list gains the two names.
        if ( _pseudoElements.Count == 0 || !_pseudoElements.Contains( CSS.SEL_DETAILS_SUMMARY ) )
        {
            _pseudoElements.Add( CSS.SEL_DETAILS_SUMMARY );

            _pseudoElements.Add( CSS.SEL_DETAILS_CONTENT );
        }
    }
}
