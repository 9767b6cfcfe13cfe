using System.Collections.Generic;
using System.Linq;
using System.Text;
using TelraVo.ModelCssInterfaces.Inherited;
using TelraVo.ModelCssInterfaces.Parsed;
using TelraVo.ModelCssInterfaces.Values;

namespace TelraVo.ModelCssView.Terms
{
    /// <summary>
    /// Term read from style text, with the text it was read from and its place in that text.
    /// </summary>
    internal interface ICssStyleSheetTerm
    {
        int charOffset { get; }
        int charLength { get; }
        string sourceText { get; }
    }

    /// <summary>
    /// Turns parsed values into the relative values that the cascade resolves per element.
    /// </summary>
    internal static class CssValueTerms
    {
        /// <summary>
        /// One term gives its own value; more terms give a list of their values.
        /// </summary>
        internal static ICssRelativeValue createRelativeValue(ICssExpression expression)
        {
            if (!expression.extraTerms.Any())
                return createRelativeValue(expression.Term);
            List<ICssRelativeValue> vValues = new List<ICssRelativeValue>();
            StringBuilder vText = new StringBuilder();
            vValues.Add(createRelativeValue(expression.Term));
            vText.Append(vValues[0].relativeValue.cssText);
            foreach (ICssExpressionExtraTerm vExtra in expression.extraTerms)
            {
                vValues.Add(createRelativeValue(vExtra.Term));
                vText.Append(vExtra.@operator == null ? " " : (vExtra.@operator == ',' ? ", " : vExtra.@operator.ToString()));
                vText.Append(vValues[vValues.Count - 1].relativeValue.cssText);
            }
            return new RelativeValueExpression(vValues, vText.ToString());
        }

        /// <summary>
        /// Value of one term: numbers and dimensions, percentages, colours (hex, the colour names
        /// and rgb()), 'inherit', other identifiers, strings and urls; any other function stands
        /// as an identifier of its text.
        /// </summary>
        internal static ICssRelativeValue createRelativeValue(ICssExpressionTerm term)
        {
            string vSign = term.unaryOperator == '-' ? "-" : "";
            if (term.number != null)
                return new ScalarTerm(CssPrimitiveValueType.Number, CssAbsoluteUnit.number(vSign + term.number), vSign + term.number);
            if (term.percentage != null)
                return new AmountTerm(CssAbsoluteUnit.number(vSign + term.percentage), vSign + term.percentage + "%");
            if (term.dimension != null)
            {
                int vUnit = term.dimension.TrimEnd("abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ-_".ToCharArray()).Length;
                return new ScalarTerm(CssAbsoluteUnit.unitType(term.dimension.Substring(vUnit)),
                    CssAbsoluteUnit.number(vSign + term.dimension.Substring(0, vUnit)), vSign + term.dimension);
            }
            if (term.hexColor != null && CssAbsoluteColor.parse("#" + term.hexColor) != null)
                return new CssAbsoluteColor("#" + term.hexColor);
            if (term.identifier != null && term.identifier.ToLowerInvariant() == "inherit")
                return new InheritedValue();
            if (term.identifier != null && CssAbsoluteColor.parse(term.identifier) != null)
                return new CssAbsoluteColor(term.identifier);
            if (term.identifier != null)
                return new CssAbsoluteKeyword(term.identifier, null);
            if (term.stringValue != null)
                return new CssAbsoluteKeyword(CssPrimitiveValueType.String, term.stringValue);
            if (term.Uri != null)
                return new CssAbsoluteKeyword(CssPrimitiveValueType.Uri, term.Uri);
            if (term.function != null && term.function.functionName.ToLowerInvariant() == "rgb")
                return new CssAbsoluteColor(new RgbColorValue(term.function.expression), text(term));
            return new CssAbsoluteKeyword(CssPrimitiveValueType.Ident, text(term));
        }

        /// <summary>
        /// Value read from the part of the first term's source text from start to end.
        /// </summary>
        internal static ICssRelativeValue createRelativeValue(ICssStyleSheetTerm first, int start, int end)
        {
            return createRelativeValue(first.sourceText.Substring(start, end - start));
        }

        /// <summary>
        /// Value read from text such as "0" or "12px"; text that is not a value throws
        /// CssParseException.
        /// </summary>
        internal static ICssRelativeValue createRelativeValue(string text)
        {
            return createRelativeValue(CssParser.Create(text).ParseExpression());
        }

        /// <summary>
        /// Declared value of the term at an index of an expression, the first term at 0.
        /// </summary>
        internal static ICssPrimitiveValue termValue(ICssExpression expression, int index)
        {
            ICssExpressionTerm vTerm = index == 0 ? expression.Term : expression.extraTerms.ElementAt(index - 1).Term;
            return createRelativeValue(vTerm).relativeValue;
        }

        static string text(ICssExpressionTerm term)
        {
            ICssStyleSheetTerm vTerm = term as ICssStyleSheetTerm;
            return vTerm == null ? term.ToString() : vTerm.sourceText.Substring(vTerm.charOffset, vTerm.charLength);
        }
    }
}
