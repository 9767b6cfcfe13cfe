using System.Runtime.CompilerServices;

internal sealed partial class CssParser
{
    /// <summary>
    /// The reader, selectors, counter state and rules are set once in the constructor; the other
    /// fields start at their defaults.
    /// </summary>
    private ITokenReader _reader;
    private SelectorList2 _selectors;
    private CounterState2 _counterState;
    private ParseBuffer _buffer;
    private StateStack _stateStack;
    private StyleSourceContext _context;
    private bool _strictMode;
    private bool _recovering;
    private bool _done;
    private ParserState _state;
    private RuleCollection _rules;
    private SelectorHandler _selectorHandler;
    private DeclarationHandler _declarationHandler;
    private ValueHandler _valueHandler;
    private MediaHandler _mediaHandler;
    private ImportHandler _importHandler;
    private ErrorHandler _errorHandler;
    private CommentHandler _commentHandler;
    private RuleHandler _ruleHandler;

    public CssParser(ITokenReader reader, SelectorList2 selectors, CounterState2 counterState, RuleCollection rules)
    {
        _reader = reader;
        _selectors = selectors;
        _counterState = counterState;
        _rules = rules;
    }

    /// <summary>
    /// Replaces the current state outright; no earlier state is saved.
    /// </summary>
    public void SetState(ParserState state)
    {
        _state = state;
    }

    /// <summary>
    /// Synchronized locks the whole parser instance, so adding and removing handlers from different
    /// threads cannot lose an update to the delegate chain.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddSelectorHandler(SelectorHandler handler)
    {
        // Adding the same handler twice makes it run twice; each removal takes off one copy.
        _selectorHandler += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveSelectorHandler(SelectorHandler handler)
    {
        // Removing a handler that was never added leaves the chain unchanged; removing the last
        // one sets the field to null.
        _selectorHandler -= handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddDeclarationHandler(DeclarationHandler handler)
    {
        _declarationHandler += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveDeclarationHandler(DeclarationHandler handler)
    {
        _declarationHandler -= handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddValueHandler(ValueHandler handler)
    {
        _valueHandler += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveValueHandler(ValueHandler handler)
    {
        _valueHandler -= handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddMediaHandler(MediaHandler handler)
    {
        _mediaHandler += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveMediaHandler(MediaHandler handler)
    {
        _mediaHandler -= handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddImportHandler(ImportHandler handler)
    {
        _importHandler += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveImportHandler(ImportHandler handler)
    {
        _importHandler -= handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddErrorHandler(ErrorHandler handler)
    {
        _errorHandler += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveErrorHandler(ErrorHandler handler)
    {
        _errorHandler -= handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddCommentHandler(CommentHandler handler)
    {
        _commentHandler += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveCommentHandler(CommentHandler handler)
    {
        _commentHandler -= handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddRuleHandler(RuleHandler handler)
    {
        _ruleHandler += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveRuleHandler(RuleHandler handler)
    {
        _ruleHandler -= handler;
    }

    /// <summary>
    /// Each delegate's argument type is named independently of the delegate, so check the signature
    /// before wiring a handler.
    /// </summary>
    public delegate void DeclarationHandler(CssParser parser, DeclarationEventArgs args);
    public delegate void MediaHandler(CssParser parser, SelectionChangedArgs args);
    public delegate void RuleHandler(CssParser parser, ImportArgs args);
    public delegate void ErrorHandler(CssParser parser, StyleChangedArgs args);
    public delegate void ImportHandler(CssParser parser, StyleChangeArgs args);
    public delegate void CommentHandler(CssParser parser, RuleEventArgs args);
    public delegate void ValueHandler(CssParser parser, RulesetEventArgs args);
    public delegate void SelectorHandler(CssParser parser, ImportEventArgs args);
}
