/*
 * Contracts for turning declared values into computed ones. A relative value resolves to an
 * absolute one, given the inheriting node and a callback that fetches the parent's absolute value
 * by property name; ScalarTerm and AmountTerm resolve font-relative units this way. An absolute
 * value is itself a relative value, so it can sit wherever a relative one is expected, as the
 * property definitions do with their initial values.
 */
using TelraVo.ModelCssInterfaces.Values;

namespace TelraVo.ModelCssInterfaces.Inherited
{
    public delegate ICssAbsoluteValue GetParentValue(string propertyName);

    public interface ICssAbsoluteValue : ICssRelativeValue
    {
        ICssPrimitiveValue absoluteValue { get; }
        ICssPrimitiveValueList absoluteValueList { get; }
    }

    public interface ICssInherit
    {
        ICssInherit parentValues { get; }
        ICssAbsoluteValue getInitialValue(string propertyName);
        ICssAbsoluteValue fontSize { get; }
    }

    public interface ICssRelativeValue
    {
        ICssAbsoluteValue getAbsolute(string propertyName, ICssInherit inherit, GetParentValue getParentValue);
        ICssPrimitiveValue relativeValue { get; }
        ICssPrimitiveValueList relativeValueList { get; }
    }

    // http://www.w3.org/TR/CSS2/cascade.html#specificity

    // http://www.w3.org/TR/CSS2/cascade.html#cascading-order
    // 6.4.1 Cascading order
    // http://www.w3.org/TR/CSS21/cascade.html#cascading-order
    // http://www.w3.org/TR/CSS21/cascade.html#cascade
}
