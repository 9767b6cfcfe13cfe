using System;
using System.Collections.Generic;
using TelraVo.ModelCssInterfaces.Inherited;
using TelraVo.ModelCssInterfaces.Values;

internal abstract partial class PrimitiveValueBase : ICssRelativeValue, ICssPrimitiveValue, ICssValue
{
    /// <summary>
    /// Set only by the typed constructors; the expression-only constructor leaves it at the enum
    /// default.
    /// </summary>
    CssPrimitiveValueType _primitiveType;
    /// <summary>
    /// Nullable so that values without a number can be told apart from zero.
    /// </summary>
    float? _floatValue;
    string _stringValue;
    string _initialCssText;
    ICssRgbColor _rgbColor;
    ICssRect _rect;
    ICssCounter _counter;

    static Dictionary<CssPrimitiveValueType, string> _initials;

    public abstract ICssAbsoluteValue getAbsolute( string property, ICssInherit cssNode, GetParentValue getParentValue );

    static PrimitiveValueBase()
    {
        InitializeStatics();
    }

    protected PrimitiveValueBase( string expression )
    {
        _initialCssText=expression;
    }

    protected PrimitiveValueBase( CssPrimitiveValueType type, float f, char? u, string expression )
    {
        _primitiveType=type;
        _floatValue =  f;
        // The optional unit character becomes a one-character string, or null when there is none.
        _stringValue=u != null ? Convert.ToString(u) : null ;
        _initialCssText = expression;
    }

    protected PrimitiveValueBase( CssPrimitiveValueType type, string s )
    {
        _primitiveType=type;
        _stringValue=s;
        // A string value keeps the same text as its printed form.
        _initialCssText = s;
    }

    protected PrimitiveValueBase(ICssRgbColor color, string expression)
    {
        _primitiveType = CssPrimitiveValueType.CSS_RGBCOLOR;
        _rgbColor=color;
        _initialCssText = expression;
    }

    protected PrimitiveValueBase(ICssRect rect, string expression)
    {
        _primitiveType = CssPrimitiveValueType.CSS_RECT;
        _rect=rect;
        _initialCssText = expression;
    }

    protected PrimitiveValueBase(ICssCounter counter, string expression)
    {
        _primitiveType = CssPrimitiveValueType.CSS_COUNTER;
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
            // Every value of this base reports the inherit value type, whatever its primitive
            // type.
            return CssValueType.CSS_INHERIT;
        }
    }

    /// <summary>
    /// Called once from the static constructor, before any instance exists.
    /// </summary>
    static void InitializeStatics()
    {
        _initials=new Dictionary<CssPrimitiveValueType, string>();
    }

    #region IRelativeValue Members

    public ICssPrimitiveValue relativeValue
    {
        // A primitive value is already relative, so it returns itself.
        get { return this; }
    }

    public ICssPrimitiveValueList relativeValueList
    {
        get { return null; }
    }

    #endregion
}
