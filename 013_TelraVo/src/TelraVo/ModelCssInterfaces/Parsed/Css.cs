/*
 * Parse tree of a CSS 2.1 stylesheet as the parser exposes it. A stylesheet holds imports,
 * rulesets, @media blocks and @page blocks, and a ruleset pairs selectors with declarations. A
 * selector is one simple selector followed by combinator-joined simple selectors, and an
 * expression is a first term followed by operator-joined extra terms. Each term offers its content
 * through one string property per kind, and a function term nests a whole expression. The
 * declaration factory and the shorthand code read these terms directly.
 */
using System;
using System.Collections.Generic;

namespace TelraVo.ModelCssInterfaces.Parsed
{
    public interface ICssDeclaration
    {
        string property { get; }
        ICssExpression expression { get; }
        bool important { get; }
    }

    public interface ICssExpression
    {
        ICssExpressionTerm Term { get; }
        /// <summary>
        /// Terms after the first, in order; ShorthandTermHolder reads only the first two of them.
        /// </summary>
        IEnumerable<ICssExpressionExtraTerm> extraTerms { get; }
    }

    public interface ICssExpressionExtraTerm
    {
        /// <summary>
        /// ShorthandExtraTerm in this document always reports null here.
        /// </summary>
        char? @operator { get; }
        ICssExpressionTerm Term { get; }
    }

    public interface ICssExpressionTerm
    {
        char? unaryOperator { get; }
        string number { get; }
        string percentage { get; }
        string dimension { get; }
        string stringValue { get; }
        string identifier { get; }
        string Uri { get; }
        string hexColor { get; }
        ICssExpressionTermFunction function { get; }
    }

    public interface ICssExpressionTermFunction
    {
        string functionName { get; }
        /// <summary>
        /// The arguments of the function form a full expression, so functions can nest.
        /// </summary>
        ICssExpression expression { get; }
    }

    public interface ICssImport
    {
        string stringValue { get; }
        string uriValue { get; }
        IEnumerable<ICssMedium> media { get; }
    }

    public interface ICssMedia
    {
        IEnumerable<ICssMedium> mediums { get; }
        IEnumerable<ICssRuleset> rulesets { get; }
    }

    public interface ICssMedium
    {
        string mediaType { get; }
    }

    public interface ICssPage
    {
        string layoutName { get; }
        string pseudoPage { get; }
        IEnumerable<ICssDeclaration> declarations { get; }
    }

    public interface ICssRuleset
    {
        IEnumerable<ICssSelector> selectors { get; }
        IEnumerable<ICssDeclaration> declarations { get; }
    }

    public interface ICssSelector
    {
        ICssSelectorSimple simpleSelector { get; }
        IEnumerable<ICssSelectorExtra> extraSelectors { get; }
    }

    public interface ICssSelectorExtra
    {
        char? combinator { get; }
        ICssSelectorSimple simpleSelector { get; }
    }

    public interface ICssSelectorSimple
    {
        string elementNameIdentifier { get; }
        bool elementNameAsterisk { get; }
        IEnumerable<ICssSelectorSimpleQualifier> qualifiers { get; }
    }

    public interface ICssSelectorSimpleQualifier
    {
        string @class { get; }
        string id { get; }
        ICssSelectorSimpleQualifierAttrib attrib { get; }
        ICssSelectorSimpleQualifierPseudo pseudo { get; }
    }

    public interface ICssSelectorSimpleQualifierAttrib
    {
        string ident { get; }
        /// <summary>
        /// Flags named after CSS 2.1 grammar tokens: includes is the ~= match and dashmatch the |=
        /// match. The value compared against is held in matchIdent or matchString.
        /// </summary>
        bool equals { get; }
        bool includes { get; }
        bool dashmatch { get; }
        string matchIdent { get; }
        string matchString { get; }
    }

    public interface ICssSelectorSimpleQualifierPseudo
    {
        string id { get; }
        string function { get; }
    }

    public interface ICssStylesheet
    {
        string charset { get; }
        IEnumerable<ICssImport> imports { get; }
        IEnumerable<object> objects { get; }
        IEnumerable<ICssRuleset> rulesets { get; }
        IEnumerable<ICssMedia> medias { get; }
        IEnumerable<ICssPage> pages { get; }
    }
}
