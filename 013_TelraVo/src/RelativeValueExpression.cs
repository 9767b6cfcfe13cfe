using System.Collections.Generic;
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
        // The null third argument means no context node is supplied when resolving.
        get { return SelectRelativeValue(_values, _bestValue, null); }
    }

    public ICssPrimitiveValueList relativeValueList
    {
        get { return SelectRelativeValueList(_values, _bestValue, null); }
    }

    /// <summary>
    /// Wraps a value list so it can stand in as an absolute or relative value.
    /// </summary>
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
                // Only a list of exactly one item yields a value; empty or longer lists give null.
                if (_valueList.length == 1)
                {
                    IValueHelper valueHelper = _valueList[0] as IValueHelper;
                    // An item that is not a value helper, or whose absolute value is not
                    // primitive, gives null rather than throwing.
                    return valueHelper == null ? null : (valueHelper.absoluteValue as ICssPrimitiveValue);
                }
                return null;
            }
        }

        public ICssPrimitiveValueList absoluteValueList
        {
            // List forms are never produced by this adapter.
            get { return null; }
        }

        public ICssPrimitiveValue relativeValue
        {
            get
            {
                if (_valueList.length == 1)
                {
                    IValueHelper valueHelper = _valueList[0] as IValueHelper;
                    return valueHelper == null ? null : valueHelper.relativeValue;
                }
                return null;
            }
        }

        public ICssPrimitiveValueList relativeValueList
        {
            get { return null; }
        }
    }
}
