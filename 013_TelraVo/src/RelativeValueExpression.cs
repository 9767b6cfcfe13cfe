/*
 * A value made of several relative values, kept together with the text of the whole expression.
 * Read as a relative value, it gives a primitive only when it holds exactly one value, and it
 * always gives a list form. Made absolute, it resolves each value for the element and wraps the
 * results in an adapter that serves as both the absolute and the relative form.
 */
using System.Collections.Generic;
using System.Linq;
using TelraVo.ModelCssInterfaces.Inherited;
using TelraVo.ModelCssInterfaces.Values;

internal sealed partial class RelativeValueExpression : ICssRelativeValue
{
    List<ICssRelativeValue> _values;
    string _bestValue;

    internal RelativeValueExpression(List<ICssRelativeValue> values, string bestValue)
    {
        _values = values;
        _bestValue = bestValue;
    }

    public ICssPrimitiveValue relativeValue
    {
        get { return SelectRelativeValue(_values, _bestValue, null); }
    }

    public ICssPrimitiveValueList relativeValueList
    {
        // Builds a new list on each read, from each value's relative primitive.
        get { return SelectRelativeValueList(_values, _bestValue, null); }
    }

    /// <summary>
    /// Resolves each value for the element, keeping them as a list.
    /// </summary>
    public ICssAbsoluteValue getAbsolute(string propertyName, ICssInherit inherit, GetParentValue getParentValue)
    {
        // The values resolve in order, each with the same inherit node and parent lookup; ToList
        // runs them all now, not on first use.
        List<ICssPrimitiveValue> vValues = _values.Select(delegate(ICssRelativeValue value)
            { return value.getAbsolute(propertyName, inherit, getParentValue).absoluteValue; }).ToList();
        return new AbsoluteValueAdapter(new ValueList(vValues, _bestValue));
    }

    /// <summary>
    /// The one value of a single-value expression; a list has none.
    /// </summary>
    static ICssPrimitiveValue SelectRelativeValue(List<ICssRelativeValue> values, string cssText, ICssInherit node)
    {
        // Exactly one value gives its primitive; zero values, or two and more, give null.
        return values.Count == 1 ? values[0].relativeValue : null;
    }

    static ICssPrimitiveValueList SelectRelativeValueList(List<ICssRelativeValue> values, string cssText, ICssInherit node)
    {
        return new ValueList(values.Select(delegate(ICssRelativeValue value) { return value.relativeValue; }).ToList(), cssText);
    }

    private sealed class AbsoluteValueAdapter : ICssAbsoluteValue, ICssRelativeValue
    {
        readonly ValueList _valueList;

        internal AbsoluteValueAdapter(ValueList valueList)
        {
            _valueList = valueList;
        }

        public ICssPrimitiveValue absoluteValue
        {
            get
            {
                // Only a one-item list has a single value, and that item must also be an absolute
                // value to give one.
                if (_valueList.length == 1)
                {
                    ICssAbsoluteValue valueHelper = _valueList[0] as ICssAbsoluteValue;
                    // An item that is not a value helper gives null rather than throwing.
                    return valueHelper == null ? null : valueHelper.absoluteValue;
                }
                return null;
            }
        }

        public ICssPrimitiveValueList absoluteValueList
        {
            get { return _valueList; }
        }

        public ICssPrimitiveValue relativeValue
        {
            get
            {
                if (_valueList.length == 1)
                {
                    ICssAbsoluteValue valueHelper = _valueList[0] as ICssAbsoluteValue;
                    return valueHelper == null ? null : valueHelper.relativeValue;
                }
                return null;
            }
        }

        public ICssPrimitiveValueList relativeValueList
        {
            get { return _valueList; }
        }

        public ICssAbsoluteValue getAbsolute(string propertyName, ICssInherit inherit, GetParentValue getParentValue)
        {
            // Already absolute, so it returns itself for any property or element.
            return this;
        }
    }
}
