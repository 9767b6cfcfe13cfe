using System.Collections.Generic;
using TelraVo.ModelCssParser.Terms.CssSelector.CssSelectorPseudo;
using TelraVo.ModelCssParser.Terms.CssSelector;
using TelraVo.ModelCssInterfaces.Data;
using TelraVo.ModelCssInterfaces.Dom;
using TelraVo.ModelCssView;

internal sealed class PseudoElementData : ICssPseudoElementData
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
    /// Merges both lists and sorts them, so the result is ordinal-ordered and duplicates are kept.
    /// </summary>
    public PseudoElementData(PseudoElementData starter, PseudoElementData other)
    {
        _pseudoElements=new List<string>();

        _pseudoElements.AddRange(starter._pseudoElements);

        _pseudoElements.AddRange(other._pseudoElements);

        _pseudoElements.Sort();
    }

    PseudoElementData( PseudoElementData other, PseudoElements __ )
    {
        // Shares the other object's list rather than copying it, so the additions below are seen
        // through both.
        _pseudoElements=other._pseudoElements;

        addDetailsElements();
    }

    void addDetailsElements()
    {
        // Adds the summary and content pseudo-elements together only when summary is missing; an
        // existing content entry without summary gets a second copy.
        if ( _pseudoElements.Count == 0 || !_pseudoElements.Contains( CSS.SEL_DETAILS_SUMMARY ) )
        {
            _pseudoElements.Add( CSS.SEL_DETAILS_SUMMARY );

            _pseudoElements.Add( CSS.SEL_DETAILS_CONTENT );
        }
    }
}
