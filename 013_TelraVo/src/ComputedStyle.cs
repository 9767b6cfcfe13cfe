using TelraVo.ModelCssInterfaces.Dom;
using TelraVo.ModelCssInterfaces.Inherited;
using TelraVo.ModelCssInterfaces.Parsed;
using TelraVo.ModelCssInterfaces.Values;
using TelraVo.ModelCssInterfaces.View;
using TelraVo.ModelCssParser;
using TelraVo.ModelCssParser.Printable;
using TelraVo.ModelCssView;
using TelraVo.ModelCssView.Terms;
using TelraVo.ModelCssInterfaces.Data;

internal sealed partial class ComputedStyle : ICss2Properties, ICssStyleDeclaration 
{
    /// <summary>
    /// Every property getter reads through this one inherited style; this class adds only the
    /// interface shape.
    /// </summary>
    private readonly InheritedStyle _computedStyle;

    internal ComputedStyle(InheritedStyle computedStyle)
    {
        _computedStyle = computedStyle;
    }

#region ICSS2PROPERTIES

    /// <summary>
    /// Each getter casts the stored value to the interface type it declares, so a value of another
    /// kind stored for that property throws InvalidCastException instead of returning null.
    /// </summary>
    public ICssPrimitiveValue color
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.color); }
    }

    public ICssPrimitiveValue backgroundColor
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.backgroundColor); }    
    }

    public ICssPrimitiveValue paddingTop
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.paddingTop); }        
    }

    public ICssPrimitiveValue paddingRight
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.paddingRight); }        
    }

    public ICssPrimitiveValue paddingBottom
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.paddingBottom); }        
    }

    public ICssPrimitiveValue paddingLeft
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.paddingLeft); }        
    }

    public ICssPrimitiveValue marginTop
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.marginTop); }        
    }

    public ICssPrimitiveValue marginRight
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.marginRight); }        
    }

    public ICssPrimitiveValue marginBottom
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.marginBottom); }        
    }

    public ICssPrimitiveValue marginLeft
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.marginLeft); }        
    }

    public ICssPrimitiveValue borderCollapse
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.borderCollapse); }        
    }

    /// <summary>
    /// Border spacing can hold two lengths, so it is exposed as a value list rather than a single
    /// primitive.
    /// </summary>
    public ICssValueList borderSpacing
    {
        get { return (ICssValueList)_computedStyle._getStyle(MetaCss2Property.borderSpacing); }        
    }

    public ICssPrimitiveValue borderTopColor
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.borderTopColor); }        
    }

    public ICssPrimitiveValue borderBottomColor
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.borderBottomColor); }        
    }

    public ICssPrimitiveValue borderRightColor
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.borderRightColor); }        
    }

    public ICssPrimitiveValue borderLeftColor
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.borderLeftColor); }        
    }

    public ICssPrimitiveValue borderTopStyle
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.borderTopStyle); }        
    }

    public ICssPrimitiveValue borderBottomStyle
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.borderBottomStyle); }        
    }

    public ICssPrimitiveValue borderRightStyle
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.borderRightStyle); }        
    }

    public ICssPrimitiveValue borderLeftStyle
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.borderLeftStyle); }        
    }

    public ICssPrimitiveValue borderTopWidth
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.borderTopWidth); }        
    }

    public ICssPrimitiveValue borderBottomWidth
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.borderBottomWidth); }        
    }

    public ICssPrimitiveValue borderRightWidth
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.borderRightWidth); }        
    }

    public ICssPrimitiveValue borderLeftWidth
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.borderLeftWidth); }        
    }

    /// <summary>
    /// Font family may be a comma-separated list, so only the base value interface is promised
    /// here.
    /// </summary>
    public ICssValue fontFamily
    {
        get { return (ICssValue)_computedStyle._getStyle(MetaCss2Property.fontFamily); }        
    }

    public ICssPrimitiveValue fontSize
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.fontSize); }        
    }

    public ICssPrimitiveValue fontStyle
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.fontStyle); }        
    }

    public ICssPrimitiveValue fontVariant
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.fontVariant); }        
    }

    public ICssPrimitiveValue fontWeight
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.fontWeight); }        
    }

    public ICssPrimitiveValue lineHeight
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.lineHeight); }        
    }

    public ICssPrimitiveValue textDecoration
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.textDecoration); }        
    }

    /// <summary>
    /// Cursor may be a list of images followed by a keyword, so it is typed as a plain value.
    /// </summary>
    public ICssValue cursor
    {
        get { return (ICssValue)_computedStyle._getStyle(MetaCss2Property.cursor); }        
    }

    public ICssPrimitiveValue listStyleType
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.listStyleType); }        
    }

    public ICssPrimitiveValue width
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.width); }        
    }

    public ICssPrimitiveValue display
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.display); }        
    }

    public ICssPrimitiveValue textAlign
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.textAlign); }        
    }

    public ICssPrimitiveValue verticalAlign
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.verticalAlign); }        
    }

    public ICssPrimitiveValue whiteSpace
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(MetaCss2Property.whiteSpace); }        
    }

#endregion
}
