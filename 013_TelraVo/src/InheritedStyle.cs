using System.Collections.Generic;
using TelraVo.ModelCssInterfaces.Inherited;
using TelraVo.ModelCssInterfaces.Values;
using TelraVo.ModelCssProperties;

/// <summary>
/// Walks items of one kind and gives a result for each.
/// </summary>
internal abstract class VisitorBase<T0, T1>
{
    internal abstract T1 visit(T0 item);
}

/// <summary>
/// Style of one element: the values the cascade chose for it, resolved against the style of its
/// parent. A property nothing declares is inherited when PropertyDefinitions marks it so, and takes
/// its initial value otherwise. Values are resolved once, on first use.
/// </summary>
internal sealed class InheritedStyle : ICssInherit
{
    private readonly InheritedStyle _parent;
    private readonly CascadeIndex _cascade;
    private readonly Dictionary<string, ICssAbsoluteValue> _values = new Dictionary<string, ICssAbsoluteValue>();

    internal InheritedStyle(InheritedStyle parent, CascadeIndex cascade)
    {
        _parent = parent;
        _cascade = cascade;
    }

    internal ICssValue _getStyle(PropertyDefinition definition)
    {
        return _getStyle(definition.name);
    }

    /// <summary>
    /// Computed value: the value list when there is one, else the primitive value; null for a
    /// property that is neither declared nor in the table.
    /// </summary>
    internal ICssValue _getStyle(string propertyName)
    {
        ICssAbsoluteValue vValue = getValue(propertyName);
        if (vValue == null)
            return null;
        return vValue.absoluteValueList != null ? (ICssValue)vValue.absoluteValueList : vValue.absoluteValue;
    }

    private ICssAbsoluteValue getValue(string propertyName)
    {
        ICssAbsoluteValue vValue;
        if (_values.TryGetValue(propertyName, out vValue))
            return vValue;
        ICssRelativeValue vDeclared = _cascade.get(propertyName);
        PropertyDefinition vDefinition = PropertyDefinition.find(propertyName);
        if (vDeclared == null && vDefinition != null && vDefinition.inherited && _parent != null)
            vValue = _parent.getValue(propertyName);
        else if (vDeclared != null || vDefinition != null)
            vValue = (vDeclared ?? vDefinition.initialValue).getAbsolute(propertyName, this, getParentValue);
        _values[propertyName] = vValue;
        return vValue;
    }

    private ICssAbsoluteValue getParentValue(string propertyName)
    {
        return _parent != null ? _parent.getValue(propertyName) : getInitialValue(propertyName);
    }

    public ICssInherit parentValues
    {
        get { return _parent; }
    }

    public ICssAbsoluteValue getInitialValue(string propertyName)
    {
        PropertyDefinition vDefinition = PropertyDefinition.find(propertyName);
        return vDefinition == null ? null : vDefinition.initialValue.getAbsolute(propertyName, this, getInitialValue);
    }

    public ICssAbsoluteValue fontSize
    {
        get { return getValue("font-size"); }
    }
}
