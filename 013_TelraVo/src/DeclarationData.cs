/*
 * Holds one declaration as data for the cascade: its !important flag, its property name, and its
 * value turned into a relative value. The constructors take either a parsed declaration or its
 * parts, with the value given as one term, as a term followed by more terms, or as a relative
 * value already made. It prints as a struct through the output block base.
 */
using System.Collections;
using TelraVo.ModelCssInterfaces.Values;
using System.Collections.Generic;
using TelraVo.ModelCssInterfaces.Data;
using TelraVo.ModelCssInterfaces.Dom;
using TelraVo.ModelCssInterfaces.Inherited;
using TelraVo.ModelCssInterfaces.Parsed;
using TelraVo.ModelCssParser;
using TelraVo.ModelCssParser.Printable;
using TelraVo.ModelCssView.Terms;

#region class: Rule Decl Data

internal sealed class DeclarationData : CssIterators.OutputBlock, ICssDeclarationData
{
    private readonly bool _important;
    private readonly string _propertyName;
    private readonly ICssRelativeValue _expressionData;

    /// <summary>
    /// Copies the flag and the name from the parsed declaration and converts its expression once,
    /// at construction.
    /// </summary>
    internal DeclarationData( ICssDeclaration data )
        : base( data )
    {
        _important = data.important;
        _propertyName = data.property;
        _expressionData = CssValueTerms.createRelativeValue(data.expression);
    }

    internal DeclarationData(bool important, string name, ICssExpressionTerm term)
      : base( term )
    {
        _important = important;
        _propertyName = name;
        _expressionData = CssValueTerms.createRelativeValue(term);
    }

    internal DeclarationData(bool important, string name, ICssExpressionTerm term, IEnumerable<ICssExpressionExtraTerm> more)
      : base(term, more)
    {
        _important = important;
        _propertyName = name;
        // For several terms, the relative value covers the text from the first term's offset to
        // the end of the last term. For example, offsets 4 and 10 with a last length of 3 give the
        // span 4 to 13.
        _expressionData = CssValueTerms.createRelativeValue(base[0], base[0].charOffset, base[base.count - 1].charOffset + base[base.count - 1].charLength);
    }

    /// <summary>
    /// A null passed to the base gives the block no terms of its own; the relative value is used as
    /// given.
    /// </summary>
    internal DeclarationData(bool important, string name, ICssRelativeValue expr)
      : base( (IEnumerable<ICssStyleSheetTerm>)null )
    {
        _important = important;
        _propertyName = name;
        _expressionData = expr;
    }

    public bool important
    {
        get { return _important; }
    }

    public string property
    {
        get { return _propertyName; }
    }

    public ICssRelativeValue expression
    {
        get { return _expressionData; }
    }

    /// <summary>
    /// Prints as a struct of the property name, the value's text and the !important flag.
    /// </summary>
    protected override IEnumerable<IOutput> GetChildren()
    {
        // Uses the list form first and the single value only when the list is null; it is null
        // when both are.
        ICssValue vValue = (ICssValue)_expressionData.relativeValueList ?? _expressionData.relativeValue;
        yield return new CssIterators.TextOutput(_propertyName);
        yield return new CssIterators.TextOutput(vValue == null ? null : vValue.cssText);
        // !important is printed only when set, so the struct has two or three items.
        if (_important)
            yield return new CssIterators.TextOutput("!important");
    }

    protected override Output.Delimiters GetDelimiters()
    {
        return Output.Delimiters.Struct;
    }
}

#endregion
