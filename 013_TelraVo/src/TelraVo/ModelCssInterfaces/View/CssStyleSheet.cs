/*
 * View interfaces over finished styles. ICss2Properties gives one typed getter per supported
 * property, and ICssStyleDeclaration adds lookup by property name and comparison. ICssViewCss is
 * the entry point that produces declarations for an element, for chosen pseudo-elements or for an
 * anonymous child box. Stylesheets in this document implements ICssViewCss.
 */
using TelraVo.ModelCssInterfaces.Dom;
using TelraVo.ModelCssInterfaces.Values;

namespace TelraVo.ModelCssInterfaces.View
{
    public interface ICss2Properties
    {
        // identifiers correspond to specs

        ICssPrimitiveValue color { get; }

        ICssPrimitiveValue backgroundColor { get; }

        ICssPrimitiveValue paddingTop { get; }
        ICssPrimitiveValue paddingRight { get; }
        ICssPrimitiveValue paddingBottom { get; }
        ICssPrimitiveValue paddingLeft { get; }

        // 8.3 Margin properties
        ICssPrimitiveValue marginTop { get; }
        ICssPrimitiveValue marginRight { get; }
        ICssPrimitiveValue marginBottom { get; }
        ICssPrimitiveValue marginLeft { get; }

        // 17.6.2 The separated borders model

        ICssPrimitiveValue borderCollapse { get; }
        /// <summary>
        /// A list rather than a single value, since border-spacing may give one or two lengths.
        /// </summary>
        ICssValueList borderSpacing { get; }

        // 8.5.2 Border color
        ICssPrimitiveValue borderTopColor { get; }
        ICssPrimitiveValue borderBottomColor { get; }
        ICssPrimitiveValue borderRightColor { get; }
        ICssPrimitiveValue borderLeftColor { get; }

        // 8.5.3 Border style
        ICssPrimitiveValue borderTopStyle { get; }
        ICssPrimitiveValue borderBottomStyle { get; }
        ICssPrimitiveValue borderRightStyle { get; }
        ICssPrimitiveValue borderLeftStyle { get; }

        // 8.5.4 Border width
        ICssPrimitiveValue borderTopWidth { get; }
        ICssPrimitiveValue borderBottomWidth { get; }
        ICssPrimitiveValue borderRightWidth { get; }
        ICssPrimitiveValue borderLeftWidth { get; }

        /// <summary>
        /// Typed as plain ICssValue rather than primitive, because font-family can be a
        /// comma-separated list. Cursor is typed the same way, since it too can be a list.
        /// </summary>
        ICssValue fontFamily { get; }
        ICssPrimitiveValue fontSize { get; }
        ICssPrimitiveValue fontStyle { get; }
        ICssPrimitiveValue fontVariant { get; }
        ICssPrimitiveValue fontWeight { get; }

        // 10.8 Line height
        ICssPrimitiveValue lineHeight { get; }

        // 16.3.1 Underlining, overlining, striking, and blinking: the 'text-decoration' property
        ICssPrimitiveValue textDecoration { get; }

        // 18.1 Cursors
        ICssValue cursor { get; }

        ICssPrimitiveValue listStyleType { get; }

        ICssPrimitiveValue width { get; }

        ICssPrimitiveValue display { get; }

        // 16.2 Alignment: the 'text-align' property
        ICssPrimitiveValue textAlign { get; }

        // 10.8.2 Vertical aligning of inline elements: the vertical-align property.
        ICssPrimitiveValue verticalAlign { get; }

        // 16.6 Other text properties
        ICssPrimitiveValue whiteSpace { get; }
    }

    public interface ICssStyleDeclaration : ICss2Properties
    {
        ICssValue getPropertyCSSValue(string propertyName);

        bool equals(ICssStyleDeclaration rhs);
    }

    public interface ICssViewCss
    {
        /// <summary>
        /// In Stylesheets, a null pseudoElement means no pseudo-element, and any other name becomes
        /// a one-entry set.
        /// </summary>
        ICssStyleDeclaration getComputedStyle(IDomElement domElement, string pseudoElement); // Non-Standard

        /// <summary>
        /// The predicate picks which of the known pseudo-elements take part; Stylesheets starts
        /// from the full list and passes it this predicate.
        /// </summary>
        ICssStyleDeclaration getSpecifiedStyle(IDomElement domElement, PseudoElements pseudos); // Non-Standard

        ICssStyleDeclaration getSpecifiedAnonymousChildStyle(IDomElement parentDomElement, PseudoElements pseudos);

        /// <summary>
        /// Stylesheets drops its parsed sheets here, so that sheets added since the last style
        /// request take effect.
        /// </summary>
        void resetCache();
    }
}
