using System.Collections.Generic;
using System.Linq;
using TelraVo.ModelCssInterfaces.Parsed;
using TelraVo.ModelCssParser.Bases;
using TelraVo.ModelCssParser.Printable;
using TelraVo.ModelCssView.Terms;

/// <summary>
/// Parse-tree node that keeps the span of source text it was read from and prints that text.
/// </summary>
internal abstract class ParsedNode : PrintableNode, ICssStyleSheetTerm
{
    internal string source;
    internal int start;
    internal int end;

    public int charOffset
    {
        get { return start; }
    }

    public int charLength
    {
        get { return end - start; }
    }

    public string sourceText
    {
        get { return source; }
    }

    protected override string getText()
    {
        return source == null ? "" : source.Substring(start, end - start);
    }
}

/// <summary>
/// List of parse nodes of type T that the public parse model reads as I; prints as an array.
/// </summary>
internal abstract class ListBase2<T, I> : ListBase<T> where T : I
{
    internal readonly List<T> items = new List<T>();

    protected override IEnumerable<T> GetItems()
    {
        return items;
    }
}

internal class ComponentList<T> : ListBase2<T, T>
{
}

internal sealed class NodeList : ComponentList<ParsedNode>
{
}

internal sealed class Ruleset : ParsedNode, ICssRuleset, IOutputMany
{
    internal readonly SelectorList selectorList = new SelectorList();
    internal readonly DeclarationList declarationList = new DeclarationList();

    public IEnumerable<ICssSelector> selectors
    {
        get { return selectorList; }
    }

    public IEnumerable<ICssDeclaration> declarations
    {
        get { return declarationList; }
    }

    /// <summary>
    /// Prints as a struct of the selector list and the declaration list.
    /// </summary>
    public IEnumerable<IOutput> children
    {
        get { return new IOutput[] { selectorList, declarationList }; }
    }

    public override void toString(Output output)
    {
        output.appendMany(this, Output.Delimiters.Struct);
    }
}

/// <summary>
/// Property name in lower case, its value and the !important flag; prints its source text.
/// </summary>
internal sealed class Declaration : ParsedNode, ICssDeclaration
{
    internal string propertyName;
    internal ValueSequence values;
    internal bool isImportant;

    public string property
    {
        get { return propertyName; }
    }

    public ICssExpression expression
    {
        get { return values; }
    }

    public bool important
    {
        get { return isImportant; }
    }
}

/// <summary>
/// @import with its target, given as a string or as a url, and its media list.
/// </summary>
internal sealed class ImportRule : ParsedNode, ICssImport
{
    internal string importString;
    internal string importUri;
    internal readonly MediumList mediumList = new MediumList();

    public string stringValue
    {
        get { return importString; }
    }

    public string uriValue
    {
        get { return importUri; }
    }

    public IEnumerable<ICssMedium> media
    {
        get { return mediumList; }
    }
}

/// <summary>
/// Value of a declaration or of a function argument: terms in source order, the first one without
/// an operator.
/// </summary>
internal sealed class ValueSequence : ListBase2<ValueTerm, ICssExpressionExtraTerm>, ICssExpression
{
    public ICssExpressionTerm Term
    {
        get { return items[0]; }
    }

    public IEnumerable<ICssExpressionExtraTerm> extraTerms
    {
        get { return items.Skip(1); }
    }
}

/// <summary>
/// One term of a value, standing also for its extra-term and function views: kind and value come
/// from the token it was read from.
/// </summary>
internal sealed class ValueTerm : ParsedNode, ICssExpressionTerm, ICssExpressionExtraTerm, ICssExpressionTermFunction
{
    internal char? operatorChar;
    internal char? unary;
    internal int kind;
    internal string value;
    internal string unit;
    internal ValueSequence arguments;

    public char? @operator
    {
        get { return operatorChar; }
    }

    public ICssExpressionTerm Term
    {
        get { return this; }
    }

    public char? unaryOperator
    {
        get { return unary; }
    }

    public string number
    {
        get { return kind == CssToken.NUMBER ? value : null; }
    }

    public string percentage
    {
        get { return kind == CssToken.PERCENTAGE ? value : null; }
    }

    /// <summary>
    /// Number followed by its unit, such as "12px".
    /// </summary>
    public string dimension
    {
        get { return kind == CssToken.DIMENSION ? value + unit : null; }
    }

    public string stringValue
    {
        get { return kind == CssToken.STRING ? value : null; }
    }

    public string identifier
    {
        get { return kind == CssToken.IDENT ? value : null; }
    }

    public string Uri
    {
        get { return kind == CssToken.URI ? value : null; }
    }

    public string hexColor
    {
        get { return kind == CssToken.HASH ? value : null; }
    }

    public ICssExpressionTermFunction function
    {
        get { return kind == CssToken.FUNCTION ? this : null; }
    }

    public string functionName
    {
        get { return value; }
    }

    public ICssExpression expression
    {
        get { return arguments; }
    }
}
