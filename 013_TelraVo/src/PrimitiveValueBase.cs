/*
 * Base of primitive CSS values. Each constructor fixes the kind, the source text, and the one
 * payload that kind uses: a number with a unit character, a string, a color, a rect or a counter.
 * The getters return that payload and throw InvalidAccessException when the value holds something
 * else. As a relative value it is its own single value and has no list; subclasses decide how it
 * becomes absolute for an element.
 */
using System;
using System.Collections.Generic;
using TelraVo.ModelCssInterfaces.Exceptions;
using TelraVo.ModelCssInterfaces.Inherited;
using TelraVo.ModelCssInterfaces.Values;

internal abstract partial class PrimitiveValueBase : ICssRelativeValue, ICssPrimitiveValue, ICssValue
{
    CssPrimitiveValueType _primitiveType;
    float? _floatValue;
    string _stringValue;
    string _initialCssText;
    ICssRgbColor _rgbColor;
    ICssRect _rect;
    ICssCounter _counter;

    /// <summary>
    /// Shared by all values and created empty when the type is first used.
    /// </summary>
    static Dictionary<CssPrimitiveValueType, string> _initials;

    public abstract ICssAbsoluteValue getAbsolute( string property, ICssInherit cssNode, GetParentValue getParentValue );

    static PrimitiveValueBase()
    {
        InitializeStatics();
    }

    /// <summary>
    /// Keeps only the text, with no payload, so getFloatValue and the color, rect and counter
    /// getters throw.
    /// </summary>
    protected PrimitiveValueBase( string expression )
    {
        _initialCssText=expression;
    }

    protected PrimitiveValueBase( CssPrimitiveValueType type, float f, char? u, string expression )
    {
        _primitiveType=type;
        _floatValue =  f;
        // A given unit character is stored as the string value; for example, '%' is stored as "%".
        _stringValue=u != null ? Convert.ToString(u) : null ;
        _initialCssText = expression;
    }

    protected PrimitiveValueBase( CssPrimitiveValueType type, string s )
    {
        _primitiveType=type;
        _stringValue=s;
        // The string also serves as the value's text.
        _initialCssText = s;
    }

    protected PrimitiveValueBase(ICssRgbColor color, string expression)
    {
        _primitiveType = CssPrimitiveValueType.RgbColor;
        _rgbColor=color;
        _initialCssText = expression;
    }

    protected PrimitiveValueBase(ICssRect rect, string expression)
    {
        _primitiveType = CssPrimitiveValueType.Rect;
        _rect=rect;
        _initialCssText = expression;
    }

    protected PrimitiveValueBase(ICssCounter counter, string expression)
    {
        _primitiveType = CssPrimitiveValueType.Counter;
        _counter=counter;
        _initialCssText = expression;
    }

    public CssPrimitiveValueType primitiveType 
    {
        get
        {
            return _primitiveType;
        }
    }

    /// <summary>
    /// The text given at construction; it is not rebuilt from the payload.
    /// </summary>
    public string cssText
    {
        get
        {
            return _initialCssText;
        }
    }

    public CssValueType cssValueType
    {
        get
        {
            return CssValueType.PrimitiveValue;
        }
    }

    static void InitializeStatics()
    {
        _initials=new Dictionary<CssPrimitiveValueType, string>();
    }

    // Px per unit of the absolute lengths, at 96 px to the inch (CSS 2.1 4.3.2)
    static readonly Dictionary<CssPrimitiveValueType, float> pixelsPerUnit = new Dictionary<CssPrimitiveValueType, float>
    {
        { CssPrimitiveValueType.Px, 1f }, { CssPrimitiveValueType.In, 96f }, { CssPrimitiveValueType.Cm, 96f / 2.54f },
        { CssPrimitiveValueType.Mm, 96f / 25.4f }, { CssPrimitiveValueType.Pt, 96f / 72f }, { CssPrimitiveValueType.Pc, 16f }
    };

    /// <summary>
    /// The number in its own unit, or converted between absolute lengths; any other request throws
    /// InvalidAccessException.
    /// </summary>
    public float getFloatValue(CssPrimitiveValueType unitType)
    {
        // Only values built with a number can return or convert one.
        if (_floatValue == null)
            throw new InvalidAccessException();
        // Asking for the value's own unit returns the number as stored, for any unit, relative
        // units included.
        if (unitType == _primitiveType)
            return _floatValue.Value;
        float vFrom;
        float vTo;
        // Both units must be absolute lengths from the table; for example, em to px throws.
        if (!pixelsPerUnit.TryGetValue(_primitiveType, out vFrom) || !pixelsPerUnit.TryGetValue(unitType, out vTo))
            throw new InvalidAccessException();
        // Converts through pixels. For example, 1 in to cm is 1 × 96 / (96 / 2.54) = 2.54, and 12
        // pt to px is 12 × (96 / 72) / 1 = 16.
        return _floatValue.Value * vFrom / vTo;
    }

    /// <summary>
    /// Text of a string, url, identifier or attr value; other values throw InvalidAccessException.
    /// </summary>
    public string getStringValue()
    {
        if (_primitiveType != CssPrimitiveValueType.String && _primitiveType != CssPrimitiveValueType.Uri
            && _primitiveType != CssPrimitiveValueType.Ident && _primitiveType != CssPrimitiveValueType.Attr)
            throw new InvalidAccessException();
        return _stringValue;
    }

    public ICssRgbColor getRGBColorValue()
    {
        // Each of these three getters checks its own payload rather than the kind.
        if (_rgbColor == null)
            throw new InvalidAccessException();
        return _rgbColor;
    }

    public ICssRect getRectValue()
    {
        if (_rect == null)
            throw new InvalidAccessException();
        return _rect;
    }

    public ICssCounter getCounterValue()
    {
        if (_counter == null)
            throw new InvalidAccessException();
        return _counter;
    }

    #region IRelativeValue Members

    /// <summary>
    /// A primitive is already a single value, so it returns itself and has no list form.
    /// </summary>
    public ICssPrimitiveValue relativeValue
    {
        get { return this; }
    }

    public ICssPrimitiveValueList relativeValueList
    {
        get { return null; }
    }

    #endregion
}
