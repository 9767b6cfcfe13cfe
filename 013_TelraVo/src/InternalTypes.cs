/*
 * Internal types for resolving values and for tokenizing. ScalarTerm and AmountTerm turn a
 * declared number, dimension or percentage into an absolute value. They convert to px only when
 * the value depends on a font size that resolves to a length; every other case comes back in its
 * declared unit. The interfaces and holder classes that follow are bare declarations; their
 * behaviour lives in the classes that implement or extend them.
 */
using System.Collections;
using System.Collections.Generic;

using TelraVo.ModelCssInterfaces.Dom;
using TelraVo.ModelCssInterfaces.Inherited;
using TelraVo.ModelCssInterfaces.Values;

/// <summary>
/// Number or dimension as declared; em and ex resolve to px against the font size, the parent's
/// for font-size itself, when that is a length.
/// </summary>
internal sealed class ScalarTerm : PrimitiveValueBase
{
    private readonly float value;

    internal ScalarTerm(CssPrimitiveValueType type, float value, string expression)
        : base(type, value, null, expression)
    {
        this.value = value;
    }

    /// <summary>
    /// For em and ex, the font size comes from the parent when the property is font-size itself,
    /// and from the node otherwise. Example: 2em on font-size under a 16px parent gives 2 * 16 = 32
    /// px. 2ex on width with a node font size of 20px gives 2 * 20 * 0.5 = 20 px. Any other unit
    /// skips the lookup. So does a font size that is not a length, for which pixels yields null. In
    /// both cases the value and unit come back unchanged.
    /// </summary>
    public override ICssAbsoluteValue getAbsolute(string property, ICssInherit cssNode, GetParentValue getParentValue)
    {
        bool vFontRelative = primitiveType == CssPrimitiveValueType.Ems || primitiveType == CssPrimitiveValueType.Exs;
        float? vFontSize = vFontRelative ? CssAbsoluteUnit.pixels(property == "font-size" ? getParentValue(property) : cssNode.fontSize) : null;
        if (vFontSize == null)
            return new CssAbsoluteUnit(value, primitiveType);
        return new CssAbsoluteUnit(value * vFontSize.Value * (primitiveType == CssPrimitiveValueType.Exs ? 0.5f : 1f), CssPrimitiveValueType.Px);
    }
}

internal interface ITokenReader
{
    string GetText();
    void SetText(string text);
    CounterState GetState();
    void SetState(CounterState state);
    StyleSourceContext GetNode();
    bool IsDelimiter(char c);
    bool IsQuote(char c);
}

internal sealed class KeywordTables
{
    /// <summary>
    /// Neither field has an initializer, so both stay null until other code assigns them.
    /// </summary>
    internal static Dictionary<string, int> NameIndexes;
    internal static Dictionary<string, int> NameCodes;
}

internal delegate T ElementFilter<T>(IDomElement element, bool value);

internal interface ITokenSource
{
    void Reset();
    IndexHolder ReadUntil(char c);
    IndexHolder ReadNext();
}

internal sealed class NamedTerm : ElementClassList
{
    private readonly string name;

    internal NamedTerm(IDomElement element, bool doCollect)
        : base(element, doCollect)
    {
    }
}

/// <summary>
/// Percentage as declared; for font-size it resolves to px against the parent's font size when
/// that is a length.
/// </summary>
internal sealed class AmountTerm : PrimitiveValueBase
{
    private readonly float amount;

    internal AmountTerm(float amount, string expression)
        : base(CssPrimitiveValueType.Percentage, amount, null, expression)
    {
        this.amount = amount;
    }

    public override ICssAbsoluteValue getAbsolute(string property, ICssInherit cssNode, GetParentValue getParentValue)
    {
        // Only font-size looks up its parent, for example 150% under a 12px parent gives 150 * 12
        // / 100 = 18 px. For any other property, or a parent size that is not a length, the
        // percentage is returned as declared.
        float? vFontSize = property == "font-size" ? CssAbsoluteUnit.pixels(getParentValue(property)) : null;
        if (vFontSize == null)
            return new CssAbsoluteUnit(amount, CssPrimitiveValueType.Percentage);
        return new CssAbsoluteUnit(amount * vFontSize.Value / 100, CssPrimitiveValueType.Px);
    }
}

internal interface IObjectCollection : ICollection, IEnumerable
{
    void Add(object item);
    void Clear();
    bool Contains(object item);
    void Remove(object item);
}

internal sealed class ChildContainer : IndexHolder
{
    private NodeList nodes;

    internal ChildContainer(int index)
        : base(index)
    {
    }
}
