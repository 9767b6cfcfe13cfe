/*
 * DOM-style value model. A value is inherited, primitive, a list or custom. A primitive value
 * reports its unit type and offers typed getters for numbers, strings, colours, rectangles and
 * counters.
 */
using System;

namespace TelraVo.ModelCssInterfaces.Values
{
    // 4.2.1.1 Value types
    // http://www.w3.org/TR/CSS21/syndata.html#value-defs
    public enum CssValueType
    {
        Inherit,
        PrimitiveValue,
        ValueList,
        Custom
    }

    // 4.2.1.1 Value types
    // http://www.w3.org/TR/CSS21/syndata.html#value-defs
    // http://www.w3.org/TR/CSS21/cascade.html
    public enum CssPrimitiveValueType
    {
        Unknown,

        Number,
        Percentage,

        /// <summary>
        /// Ems and Exs are the font-relative units that ScalarTerm converts to Px; Percentage is
        /// what AmountTerm converts for font-size.
        /// </summary>
        Ems,
        Exs,
        Px,
        Cm,
        Mm,
        In,
        Pt,
        Pc,
        Deg,
        Rad,
        Grad,
        Ms,
        S,
        Hz,
        Khz,
        Dimension,

        String,
        Uri,
        Ident,
        Attr,
        Counter,
        Rect,
        RgbColor
    }

    public interface ICssValue
    {
        string cssText { get; }
        CssValueType cssValueType { get; }
    }

    public interface ICssValueList : ICssValue
    {
        int length { get; } // fixed for this object
        ICssValue this[int index] { get; }
    }

    public interface ICssPrimitiveValue : ICssValue
    {
        CssPrimitiveValueType primitiveType { get; }
        /// <summary>
        /// The argument names the unit the caller wants the number expressed in.
        /// </summary>
        float getFloatValue(CssPrimitiveValueType unitType);
        string getStringValue();
        ICssRgbColor getRGBColorValue();
        ICssRect getRectValue();
        ICssCounter getCounterValue();
    }

    /// <summary>
    /// List whose items are all primitive values.
    /// </summary>
    public interface ICssPrimitiveValueList : ICssValueList
    {
    }

    public interface ICssRect
    {
        ICssPrimitiveValue top { get; }
        ICssPrimitiveValue right { get; }
        ICssPrimitiveValue bottom { get; }
        ICssPrimitiveValue left { get; }
    }

    /// <summary>
    /// Each channel is itself a primitive value, so it carries its own unit type, such as a plain
    /// number or a percentage.
    /// </summary>
    public interface ICssRgbColor
    {
        ICssPrimitiveValue red { get; }
        ICssPrimitiveValue green { get; }
        ICssPrimitiveValue blue { get; }
    }

    public interface ICssCounter
    {
        string identifier { get; }
        string listStyle { get; }
        string separator { get; }
    }
}
