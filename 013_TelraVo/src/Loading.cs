using System.IO;
using TelraVo.ModelCssInterfaces.Exceptions;

internal sealed partial class StylesheetLoader : ITokenReader
{
    private RuleInitializer _initializer;
    private LoadRequest _request;

    public StylesheetLoader(RuleInitializer initializer)
    {
        _initializer = initializer;
    }

    /// <summary>
    /// New text is read from its start.
    /// </summary>
    public void SetText(string text)
    {
        _request = new LoadRequest(text);
        _request.SetContent(new CounterState(0));
    }

    public string GetText()
    {
        return _request.text;
    }

    public CounterState GetState()
    {
        return _request.content;
    }

    public void SetState(CounterState state)
    {
        _request.SetContent(state);
    }

    public StyleSourceContext GetNode()
    {
        return new StyleSourceContext(new NodeList(), _request.text, _request.content);
    }

    public bool IsDelimiter(char c)
    {
        return "{}()[];:,".IndexOf(c) >= 0;
    }

    public bool IsQuote(char c)
    {
        return c == '"' || c == '\'';
    }
}

internal sealed partial class RuleInitializer : ITokenSource
{
    private DeclarationList _declarations;
    private IndexHolder _startIndex;
    private IndexHolder _currentIndex;

    /// <summary>
    /// The current index starts null and is set only after construction.
    /// </summary>
    public RuleInitializer(DeclarationList declarations, IndexHolder startIndex)
    {
        _declarations = declarations;
        _startIndex = startIndex;
    }

    public void Reset()
    {
        _currentIndex = null;
    }

    /// <summary>
    /// Index of the next declaration from the start index on, or null past the last one.
    /// </summary>
    public IndexHolder ReadNext()
    {
        int vIndex = _currentIndex == null ? _startIndex.index : _currentIndex.index + 1;
        _currentIndex = vIndex < _declarations.items.Count ? new IndexHolder(vIndex) : null;
        return _currentIndex;
    }

    /// <summary>
    /// Index of the next declaration whose property starts with the character, or null.
    /// </summary>
    public IndexHolder ReadUntil(char c)
    {
        IndexHolder vIndex = ReadNext();
        while (vIndex != null && !_declarations.items[vIndex.index].property.StartsWith(c.ToString()))
            vIndex = ReadNext();
        return vIndex;
    }
}

internal sealed class CssReader
{
    private Stream _stream;
    private SourceInfo _sourceInfo;
    private TokenStream _tokens;
    private DeclarationList _declarations;
    private SelectorList _selectors;
    private RuleCollection _rules;
    private MediumList _media;

    public CssReader(Stream stream)
    {
        _stream = stream;
    }
}

/// <summary>
/// Parses style text for the cascade and the importers. Syntax errors go to Strict.failure, so
/// with checks off the parser skips them as CSS 2.1 says.
/// </summary>
internal sealed class CssLoader
{
    private CssParser _parser;

    /// <summary>
    /// The text of a style sheet or a style element.
    /// </summary>
    internal ParseResult load(string text)
    {
        ParseResult vResult = new ParseResult();
        vResult.stylesheet = parser(text).ParseStylesheet();
        return vResult;
    }

    /// <summary>
    /// The declarations of a style attribute.
    /// </summary>
    internal ParseResult loadDeclarations(string text)
    {
        ParseResult vResult = new ParseResult();
        vResult.declarations = parser(text).ParseDeclarations();
        return vResult;
    }

    private CssParser parser(string text)
    {
        _parser = CssParser.Create(text);
        _parser.AddErrorHandler(delegate(CssParser parser, ParseErrorEventArgs args) { Strict.failure(args.error.Message); });
        return _parser;
    }

    /// <summary>
    /// Carries a parsed stylesheet together with its declarations.
    /// </summary>
    internal sealed class ParseResult
    {
        internal Stylesheet stylesheet;
        internal DeclarationList declarations;

        public ParseResult()
        {
        }
    }
}
