/*
 * Support for expanding shorthand declarations into longhand ones. An expander takes one parsed
 * declaration and the declaration factory and returns an array of declarations, and the expanders
 * table holds expanders keyed by string. ShorthandTermHolder splits a declaration's value into up
 * to three terms. ShorthandExtraTerm wraps a single term so it can stand as an extra term with no
 * operator.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using TelraVo.ModelCssInterfaces.Data;
using TelraVo.ModelCssInterfaces.Parsed;
using TelraVo.ModelCssInterfaces.Dom;

namespace TelraVo.ModelCssProperties
{
    public static class ShorthandProperties
    {
        private delegate ICssDeclarationData[] ShorthandExpander(ICssDeclaration declaration, IDeclarationFactory factory);

        static Dictionary<string, ShorthandExpander> expanders = new Dictionary<string, ShorthandExpander>();

        /// <summary>
        /// Longhand property names gathered in one list; C# accepts the trailing comma after the
        /// last entry.
        /// </summary>
        static string[] longhandProperties = new string[] {
			"background-attachment",
			"background-color",
			"background-image",
			"background-position",
			"background-repeat",
			"border-color",
			"border-spacing",
			"border-style",
			"border-top-color",
			"border-right-color",
			"border-bottom-color",
			"border-left-color",
			"border-top-style",
			"border-right-style",
			"border-bottom-style",
			"border-left-style",
			"border-top-width",
			"border-right-width",
			"border-bottom-width",
			"border-left-width",
			"border-width",
			"cue-after",
			"cue-before",
			"font-family",
			"font-size",
			"font-style",
			"font-variant",
			"font-weight",
			"line-height",
			"list-style-image",
			"list-style-position",
			"list-style-type",
			"margin-top",
			"margin-right",
			"margin-bottom",
			"margin-left",
			"outline-color",
			"outline-style",
			"outline-width",
			"padding-top",
			"padding-right",
			"padding-bottom",
			"padding-left",
			"pause-after",
			"pause-before",
			"pitch-range",
			"pitch",
			"play-during",
			"richness",
			"speak-header",
			"speak-numeral",
			"speak-punctuation",
			"speak",
			"speech-rate",
			"stress",
			"voice-family",
			"volume",
		};

        /// <summary>
        /// Holds the first three terms of a declaration's value, each set once in the constructor.
        /// </summary>
        sealed class ShorthandTermHolder
        {
            internal readonly ICssExpressionTerm firstTerm;
            internal readonly ICssExpressionTerm secondTerm;
            internal readonly ICssExpressionTerm thirdTerm;

            internal ShorthandTermHolder(ICssDeclaration declaration, IDeclarationFactory factory)
            {
                firstTerm = declaration.expression.Term;

                // <shorthand-property> => <longhand-property> <longhand-property> <longhand-property>
                // cue: <shorthand-value> => <longhand-value> <longhand-value> <longhand-value>

                List<ICssExpressionExtraTerm> extraTerms = new List<ICssExpressionExtraTerm>(declaration.expression.extraTerms);
                // The extra terms are copied into a list so they can be counted and indexed. Only
                // their terms are kept, their operators are dropped, and any terms past the second
                // extra one are ignored. With "1px solid red" the fields are 1px, solid and red;
                // with "1px" alone, the second and third are null.
                secondTerm = extraTerms.Count > 0 ? extraTerms[0].Term : null;
                thirdTerm = extraTerms.Count > 1 ? extraTerms[1].Term : null;

                // This is asked of the factory before the early return, so isLength runs for every
                // declaration, including single-term ones.
                bool isLength = factory.isLength(firstTerm);

                // With no second term, or 'inherit' as the second term, no more checks run and the
                // terms stay as read.
                if (secondTerm != null && secondTerm.identifier != "inherit")
                {
                    // Debug.Assert is compiled only into DEBUG builds, so in a release build the
                    // constructor does nothing more after reading the terms.
                    Debug.Assert(secondTerm.dimension == null && secondTerm.stringValue == null && secondTerm.identifier == null &&
                        secondTerm.Uri == null && secondTerm.hexColor == null && (secondTerm.function == null || secondTerm.function.functionName == "url"));
                }
                else return;

                if (isLength)
                {
                    Debug.Assert(firstTerm.number != null && firstTerm.percentage == null &&
                                (firstTerm.dimension.EndsWith(" em") || firstTerm.dimension.EndsWith(" px")));
                    // but how sure are we of units: "presentation hints"
                    // <http://www.w3.org/TR/CSS21/handling.html#from-attribute>?...

                    Debug.Assert(secondTerm.dimension != null && secondTerm.stringValue == null && secondTerm.hexColor == null &&
                        (secondTerm.identifier == "medium" || secondTerm.identifier == "thick" || secondTerm.identifier == "thin") &&
                        secondTerm.Uri == null && secondTerm.function == null);

                    Debug.Assert(thirdTerm.number != null && thirdTerm.percentage == null &&
                        (thirdTerm.dimension.EndsWith(" em") || thirdTerm.dimension.EndsWith(" px")));
                }
                else if (firstTerm.identifier == "current-color" || firstTerm.identifier == ".5")
                {
                    // but how sure are we of units: "presentation hints"
                    // <http://www.w3.org/TR/CSS21/handling.html#from-attribute>?...
                    Debug.Assert(secondTerm.dimension != null && secondTerm.stringValue == null && secondTerm.hexColor != null &&
                        secondTerm.identifier == null && secondTerm.Uri == null && secondTerm.function != null &&
                        secondTerm.function.functionName == "blend" && secondTerm.identifier == null);
                }
                else
                {
                    Debug.Assert(firstTerm.number != null && firstTerm.percentage == null && firstTerm.dimension == null &&
                        (firstTerm.dimension.EndsWith(" em") || firstTerm.dimension.EndsWith(" px")));
                }
            }
        }

        /// <summary>
        /// Presents a lone term as an extra term whose operator is null, so it can be placed in a
        /// list of extra terms.
        /// </summary>
        private sealed class ShorthandExtraTerm : ICssExpressionExtraTerm
        {
            private ICssExpressionTerm term;

            internal ShorthandExtraTerm(ICssExpressionTerm value)
            {
                term = value;
            }

            public char? @operator { get { return null; } }

            public ICssExpressionTerm Term
            {
                get { return term; }
            }
        }
    }
}
