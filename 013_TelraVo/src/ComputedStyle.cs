/*
 * Shows an element's computed style through the CSS 2 properties interface and the style
 * declaration interface. Each property getter asks the wrapped InheritedStyle for one property
 * definition's value and casts the result to that property's value interface. Border spacing is
 * cast to a value list, font family and cursor to a general value, and every other property to a
 * primitive. Nothing is cached, so each read goes back to the inherited style. A null passes
 * through a cast as null, and a value of another type throws InvalidCastException.
 */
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
using TelraVo.ModelCssProperties;

internal sealed partial class ComputedStyle : ICss2Properties, ICssStyleDeclaration 
{
    /// <summary>
    /// The single source of every value this object returns; it is set once in the constructor.
    /// </summary>
    private readonly InheritedStyle _computedStyle;

    internal ComputedStyle(InheritedStyle computedStyle)
    {
        _computedStyle = computedStyle;
    }

#region ICSS2PROPERTIES

    /// <summary>
    /// Like every getter in this region, it returns whatever the inherited style gives for the
    /// definition, cast to the declared interface.
    /// </summary>
    public ICssPrimitiveValue color
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.color); }
    }

    public ICssPrimitiveValue backgroundColor
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.backgroundColor); }    
    }

    /// <summary>
    /// The paddings, margins and border sides below are each read one side at a time, each through
    /// its own definition.
    /// </summary>
    public ICssPrimitiveValue paddingTop
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.paddingTop); }        
    }

    public ICssPrimitiveValue paddingRight
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.paddingRight); }        
    }

    public ICssPrimitiveValue paddingBottom
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.paddingBottom); }        
    }

    public ICssPrimitiveValue paddingLeft
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.paddingLeft); }        
    }

    public ICssPrimitiveValue marginTop
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.marginTop); }        
    }

    public ICssPrimitiveValue marginRight
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.marginRight); }        
    }

    public ICssPrimitiveValue marginBottom
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.marginBottom); }        
    }

    public ICssPrimitiveValue marginLeft
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.marginLeft); }        
    }

    public ICssPrimitiveValue borderCollapse
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.borderCollapse); }        
    }

    /// <summary>
    /// Border spacing can be one or two lengths, so it is read as a value list and not as a single
    /// primitive.
    /// </summary>
    public ICssValueList borderSpacing
    {
        get { return (ICssValueList)_computedStyle._getStyle(PropertyDefinitions.borderSpacing); }        
    }

    public ICssPrimitiveValue borderTopColor
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.borderTopColor); }        
    }

    public ICssPrimitiveValue borderBottomColor
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.borderBottomColor); }        
    }

    public ICssPrimitiveValue borderRightColor
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.borderRightColor); }        
    }

    public ICssPrimitiveValue borderLeftColor
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.borderLeftColor); }        
    }

    public ICssPrimitiveValue borderTopStyle
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.borderTopStyle); }        
    }

    public ICssPrimitiveValue borderBottomStyle
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.borderBottomStyle); }        
    }

    public ICssPrimitiveValue borderRightStyle
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.borderRightStyle); }        
    }

    public ICssPrimitiveValue borderLeftStyle
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.borderLeftStyle); }        
    }

    public ICssPrimitiveValue borderTopWidth
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.borderTopWidth); }        
    }

    public ICssPrimitiveValue borderBottomWidth
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.borderBottomWidth); }        
    }

    public ICssPrimitiveValue borderRightWidth
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.borderRightWidth); }        
    }

    public ICssPrimitiveValue borderLeftWidth
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.borderLeftWidth); }        
    }

    /// <summary>
    /// A font family can be a list of names, so the general value interface is used rather than a
    /// primitive.
    /// </summary>
    public ICssValue fontFamily
    {
        get { return (ICssValue)_computedStyle._getStyle(PropertyDefinitions.fontFamily); }        
    }

    public ICssPrimitiveValue fontSize
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.fontSize); }        
    }

    public ICssPrimitiveValue fontStyle
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.fontStyle); }        
    }

    public ICssPrimitiveValue fontVariant
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.fontVariant); }        
    }

    public ICssPrimitiveValue fontWeight
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.fontWeight); }        
    }

    public ICssPrimitiveValue lineHeight
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.lineHeight); }        
    }

    public ICssPrimitiveValue textDecoration
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.textDecoration); }        
    }

    /// <summary>
    /// A cursor can be a list of urls followed by a keyword, so it also keeps the general value
    /// interface.
    /// </summary>
    public ICssValue cursor
    {
        get { return (ICssValue)_computedStyle._getStyle(PropertyDefinitions.cursor); }        
    }

    public ICssPrimitiveValue listStyleType
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.listStyleType); }        
    }

    /// <summary>
    /// Width is one primitive, a length, a percentage or a keyword, cast like the others.
    /// </summary>
    public ICssPrimitiveValue width
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.width); }        
    }

    public ICssPrimitiveValue display
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.display); }        
    }

    public ICssPrimitiveValue textAlign
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.textAlign); }        
    }

    public ICssPrimitiveValue verticalAlign
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.verticalAlign); }        
    }

    public ICssPrimitiveValue whiteSpace
    {
        get { return (ICssPrimitiveValue)_computedStyle._getStyle(PropertyDefinitions.whiteSpace); }        
    }

#endregion

    /// <summary>
    /// Looks a property up by its name string rather than by a definition; what an unknown name
    /// gives depends on InheritedStyle.
    /// </summary>
    public ICssValue getPropertyCSSValue(string propertyName)
    {
        return _computedStyle._getStyle(propertyName);
    }

    /// <summary>
    /// Equal when every property of the table has the same text in both.
    /// </summary>
    public bool equals(ICssStyleDeclaration rhs)
    {
        // Walks every name in the property table, so properties that have no typed getter above
        // are compared as well.
        foreach (string vName in PropertyDefinition.names)
        {
            ICssValue vValue = getPropertyCSSValue(vName);
            ICssValue vOther = rhs.getPropertyCSSValue(vName);
            // Compares by cssText with string inequality: two nulls match, while a null and a text
            // do not. For example 10px and 10px are equal, but 10px and 10.0px differ even though
            // the lengths are the same.
            if ((vValue == null ? null : vValue.cssText) != (vOther == null ? null : vOther.cssText))
                return false;
        }
        // Also true when the property table has no names.
        return true;
    }
}
