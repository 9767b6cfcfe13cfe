using System;
using System.Collections.Generic;
using System.Globalization;
using TelraVo.ModelCssInterfaces.Exceptions;
using TelraVo.ModelCssInterfaces.Inherited;
using TelraVo.ModelCssInterfaces.Values;

/// <summary>
/// Number, percentage or dimension that needs no more resolving; its text is the number followed
/// by the unit.
/// </summary>
internal class CssAbsoluteUnit : PrimitiveValueBase, ICssAbsoluteValue
{
    internal CssAbsoluteUnit(float value, CssPrimitiveValueType type)
        : base(type, value, null, value.ToString(CultureInfo.InvariantCulture) + unitText(type))
    {
    }

    public override ICssAbsoluteValue getAbsolute(string property, ICssInherit cssNode, GetParentValue getParentValue)
    {
        return this;
    }

    public ICssPrimitiveValue absoluteValue
    {
        get { return this; }
    }

    public ICssPrimitiveValueList absoluteValueList
    {
        get { return null; }
    }

    internal static float number(string text)
    {
        return float.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Unit type of a unit name such as "px" or "em"; Dimension for a unit CSS does not list.
    /// </summary>
    internal static CssPrimitiveValueType unitType(string unit)
    {
        CssPrimitiveValueType vType;
        string vUnit = unit.ToLowerInvariant();
        if (vUnit == "em" || vUnit == "ex")
            return vUnit == "em" ? CssPrimitiveValueType.Ems : CssPrimitiveValueType.Exs;
        return Enum.TryParse(vUnit, true, out vType) && vType >= CssPrimitiveValueType.Px && vType <= CssPrimitiveValueType.Khz
            ? vType : CssPrimitiveValueType.Dimension;
    }

    static string unitText(CssPrimitiveValueType type)
    {
        if (type == CssPrimitiveValueType.Percentage)
            return "%";
        if (type == CssPrimitiveValueType.Ems || type == CssPrimitiveValueType.Exs)
            return type == CssPrimitiveValueType.Ems ? "em" : "ex";
        return type >= CssPrimitiveValueType.Px && type <= CssPrimitiveValueType.Khz ? type.ToString().ToLowerInvariant() : "";
    }

    /// <summary>
    /// The value in px when it is an absolute length, else null.
    /// </summary>
    internal static float? pixels(ICssAbsoluteValue value)
    {
        ICssPrimitiveValue vValue = value == null ? null : value.absoluteValue;
        if (vValue == null || vValue.primitiveType < CssPrimitiveValueType.Px || vValue.primitiveType > CssPrimitiveValueType.Pc)
            return null;
        return vValue.getFloatValue(CssPrimitiveValueType.Px);
    }
}

/// <summary>
/// Length in px given as the text of a number.
/// </summary>
internal sealed class CssAbsoluteLength : CssAbsoluteUnit
{
    internal CssAbsoluteLength(string number)
        : base(CssAbsoluteUnit.number(number), CssPrimitiveValueType.Px)
    {
    }
}

internal sealed class CssAbsoluteLengthOrKeyword : CssAbsoluteUnit
{
    internal CssAbsoluteLengthOrKeyword(string number, string unit)
        : base(CssAbsoluteUnit.number(number), unitType(unit))
    {
    }
}

/// <summary>
/// Number in the first of the given units.
/// </summary>
internal sealed class CssAbsoluteKeywordNumber : CssAbsoluteUnit
{
    internal CssAbsoluteKeywordNumber(string number, string[] units)
        : base(CssAbsoluteUnit.number(number), unitType(units[0]))
    {
    }
}

/// <summary>
/// Identifier, or with an explicit type a string or url, that needs no more resolving.
/// </summary>
internal sealed class CssAbsoluteKeyword : PrimitiveValueBase, ICssAbsoluteValue
{
    internal CssAbsoluteKeyword(string value, string[] keywords)
        : base(CssPrimitiveValueType.Ident, value)
    {
    }

    internal CssAbsoluteKeyword(CssPrimitiveValueType type, string value)
        : base(type, value)
    {
    }

    public override ICssAbsoluteValue getAbsolute(string property, ICssInherit cssNode, GetParentValue getParentValue)
    {
        return this;
    }

    public ICssPrimitiveValue absoluteValue
    {
        get { return this; }
    }

    public ICssPrimitiveValueList absoluteValueList
    {
        get { return null; }
    }
}

/// <summary>
/// Colour with its red, green and blue channels as numbers, from a CSS 2.1 colour name, #rgb or
/// #rrggbb.
/// </summary>
internal sealed class CssAbsoluteColor : PrimitiveValueBase, ICssAbsoluteValue
{
    // 4.3.6 Colors: the 17 colour keywords
    static readonly Dictionary<string, string> names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
    {
        { "maroon", "800000" }, { "red", "ff0000" }, { "orange", "ffa500" }, { "yellow", "ffff00" },
        { "olive", "808000" }, { "purple", "800080" }, { "fuchsia", "ff00ff" }, { "white", "ffffff" },
        { "lime", "00ff00" }, { "green", "008000" }, { "navy", "000080" }, { "blue", "0000ff" },
        { "aqua", "00ffff" }, { "teal", "008080" }, { "black", "000000" }, { "silver", "c0c0c0" },
        { "gray", "808080" }
    };

    /// <summary>
    /// Throws SymbolException for a name or hex form that is not a colour.
    /// </summary>
    internal CssAbsoluteColor(string text)
        : base(parse(text) ?? throw new SymbolException("'" + text + "' is not a colour."), text)
    {
    }

    internal CssAbsoluteColor(ICssRgbColor color, string text)
        : base(color, text)
    {
    }

    /// <summary>
    /// Channels of a colour name or hex form, or null when the text is not one.
    /// </summary>
    internal static ICssRgbColor parse(string text)
    {
        string vHex;
        if (!names.TryGetValue(text, out vHex))
            vHex = text.StartsWith("#") ? text.Substring(1) : "";
        if (vHex.Length == 3)
            vHex = new string(new char[] { vHex[0], vHex[0], vHex[1], vHex[1], vHex[2], vHex[2] });
        int vRgb;
        if (vHex.Length != 6 || !int.TryParse(vHex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out vRgb))
            return null;
        return new RgbColorValue(new CssAbsoluteUnit(vRgb >> 16, CssPrimitiveValueType.Number),
            new CssAbsoluteUnit((vRgb >> 8) & 255, CssPrimitiveValueType.Number), new CssAbsoluteUnit(vRgb & 255, CssPrimitiveValueType.Number));
    }

    public override ICssAbsoluteValue getAbsolute(string property, ICssInherit cssNode, GetParentValue getParentValue)
    {
        return this;
    }

    public ICssPrimitiveValue absoluteValue
    {
        get { return this; }
    }

    public ICssPrimitiveValueList absoluteValueList
    {
        get { return null; }
    }
}

/// <summary>
/// Value given as text: one of the keywords, or else the value read from the text.
/// </summary>
internal class CssRelativeKeyword : ICssRelativeValue
{
    readonly ICssRelativeValue _value;

    internal CssRelativeKeyword(string text, string[] keywords)
    {
        _value = Array.IndexOf(keywords, text) >= 0
            ? new CssAbsoluteKeyword(text, keywords)
            : TelraVo.ModelCssView.Terms.CssValueTerms.createRelativeValue(text);
    }

    public ICssAbsoluteValue getAbsolute(string propertyName, ICssInherit inherit, GetParentValue getParentValue)
    {
        return _value.getAbsolute(propertyName, inherit, getParentValue);
    }

    public ICssPrimitiveValue relativeValue
    {
        get { return _value.relativeValue; }
    }

    public ICssPrimitiveValueList relativeValueList
    {
        get { return _value.relativeValueList; }
    }
}

/// <summary>
/// Keyword or length given as text, which falls back to the default text when it is neither.
/// </summary>
internal sealed class CssRelativeLengthOrKeyword : CssRelativeKeyword
{
    internal CssRelativeLengthOrKeyword(string text, string fallback, string[] keywords)
        : base(Array.IndexOf(keywords, text) >= 0 || isLength(text) ? text : fallback, keywords)
    {
    }

    static bool isLength(string text)
    {
        float vNumber;
        string vDigits = text.TrimEnd("abcdefghijklmnopqrstuvwxyz%".ToCharArray());
        return vDigits.Length > 0 && float.TryParse(vDigits, NumberStyles.Float, CultureInfo.InvariantCulture, out vNumber);
    }
}

/// <summary>
/// Absolute value standing as a declared one.
/// </summary>
internal sealed class CssRelativeAbsolute : ICssRelativeValue
{
    readonly ICssAbsoluteValue _value;

    internal CssRelativeAbsolute(ICssAbsoluteValue value, string[] keywords)
    {
        _value = value;
    }

    public ICssAbsoluteValue getAbsolute(string propertyName, ICssInherit inherit, GetParentValue getParentValue)
    {
        return _value;
    }

    public ICssPrimitiveValue relativeValue
    {
        get { return _value.relativeValue; }
    }

    public ICssPrimitiveValueList relativeValueList
    {
        get { return _value.relativeValueList; }
    }
}

/// <summary>
/// Value whose number is a factor of the element's font size, as for line-height: the number
/// resolves to px when the font size is a length; other values stand as they are.
/// </summary>
internal sealed class CssRelativeComputedValueWithUnitOrKeyword : ICssRelativeValue
{
    readonly ICssAbsoluteValue _value;

    internal CssRelativeComputedValueWithUnitOrKeyword(ICssAbsoluteValue value)
    {
        _value = value;
    }

    public ICssAbsoluteValue getAbsolute(string propertyName, ICssInherit inherit, GetParentValue getParentValue)
    {
        float? vFontSize = CssAbsoluteUnit.pixels(inherit.fontSize);
        if (_value.absoluteValue.primitiveType != CssPrimitiveValueType.Number || vFontSize == null)
            return _value;
        return new CssAbsoluteUnit(_value.absoluteValue.getFloatValue(CssPrimitiveValueType.Number) * vFontSize.Value, CssPrimitiveValueType.Px);
    }

    public ICssPrimitiveValue relativeValue
    {
        get { return _value.relativeValue; }
    }

    public ICssPrimitiveValueList relativeValueList
    {
        get { return _value.relativeValueList; }
    }
}

/// <summary>
/// Keyword lists shared by the property table.
/// </summary>
internal static class Sequences
{
    internal static readonly string[] autoKeywords = new string[] { "auto" };
}
