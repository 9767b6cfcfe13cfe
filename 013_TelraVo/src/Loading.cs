using System.IO;

internal sealed partial class StylesheetLoader : ITokenReader
{
    private RuleInitializer _initializer;
    private LoadRequest _request;

    public StylesheetLoader(RuleInitializer initializer)
    {
        _initializer = initializer;
    }
}

internal sealed partial class RuleInitializer : ITokenSource
{
    private DeclarationList2 _declarations;
    private IndexHolder _startIndex;
    private IndexHolder _currentIndex;

    /// <summary>
    /// The current index starts null and is set only after construction.
    /// </summary>
    public RuleInitializer(DeclarationList2 declarations, IndexHolder startIndex)
    {
        _declarations = declarations;
        _startIndex = startIndex;
    }
}

internal sealed class CssReader
{
    private Stream _stream;
    private SourceInfo _sourceInfo;
    private TokenStream _tokens;
    private DeclarationList2 _declarations;
    private SelectorList2 _selectors;
    private RuleCollection _rules;
    private MediaList _media;

    public CssReader(Stream stream)
    {
        _stream = stream;
    }
}

internal sealed class CssLoader
{
    private CssParser _parser;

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
