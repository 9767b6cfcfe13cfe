/*
 * Event argument types that the parser passes to its handlers, one type for each kind of event.
 * Four of them hold the node that was just finished, in a read-only field. The comment, value and
 * selector events carry the parse context instead, and the value and selector events also have a
 * flag that a handler can set. The error event pairs the exception with the parser state at the
 * moment of the error.
 */
using System;

internal sealed class CommentEventArgs : EventArgs
{
    private StyleSourceContext _context;
    private RuleCollection _rules;
    private ParsedSelector _selector;
    private StyleSourceContext _parentRule;

    /// <summary>
    /// Built in Tokenize with the context and the token collection; the selector and the parent
    /// rule start as null and change only through their setters.
    /// </summary>
    public CommentEventArgs(StyleSourceContext context, RuleCollection rules)
    {
        _context = context;
        _rules = rules;
    }

    public void SetSelector(ParsedSelector selector)
    {
        _selector = selector;
    }

    public void SetParentRule(StyleSourceContext parentRule)
    {
        _parentRule = parentRule;
    }
}

internal sealed class ValueEventArgs : EventArgs
{
    private StyleSourceContext _styleContext;
    private ValueSequence _values;
    private CounterState _counterState;
    private bool _handled;

    /// <summary>
    /// Made after each good declaration, with its values and the parser's start state.
    /// </summary>
    public ValueEventArgs(StyleSourceContext styleContext, ValueSequence values, CounterState counterState)
    {
        _styleContext = styleContext;
        _values = values;
        _counterState = counterState;
    }

    /// <summary>
    /// Lets a handler record that it has dealt with the values.
    /// </summary>
    public void SetHandled(bool handled)
    {
        _handled = handled;
    }
}

internal sealed class SelectorEventArgs : EventArgs
{
    private StyleSourceContext _context;
    private bool _ignored;

    /// <summary>
    /// The parser makes one after each selector of a ruleset, carrying only the context.
    /// </summary>
    public SelectorEventArgs(StyleSourceContext context)
    {
        _context = context;
    }

    /// <summary>
    /// Lets a handler record that the selector should be ignored.
    /// </summary>
    public void SetIgnored(bool ignored)
    {
        _ignored = ignored;
    }
}

internal sealed class DeclarationEventArgs : EventArgs
{
    internal readonly Declaration declaration;

    public DeclarationEventArgs(Declaration declaration)
    {
        this.declaration = declaration;
    }
}

internal sealed class MediaEventArgs : EventArgs
{
    internal readonly MediaRule media;

    public MediaEventArgs(MediaRule media)
    {
        this.media = media;
    }
}

internal sealed class RulesetEventArgs : EventArgs
{
    internal readonly Ruleset ruleset;

    public RulesetEventArgs(Ruleset ruleset)
    {
        this.ruleset = ruleset;
    }
}

/// <summary>
/// A syntax error with the part of the sheet the parser was reading.
/// </summary>
internal sealed class ParseErrorEventArgs : EventArgs
{
    internal readonly CssParseException error;
    internal readonly ParserState state;

    /// <summary>
    /// The state tells which part of the sheet the parser was in; for example, it is Declarations
    /// for an error in a value.
    /// </summary>
    public ParseErrorEventArgs(CssParseException error, ParserState state)
    {
        this.error = error;
        this.state = state;
    }
}

internal sealed class ImportEventArgs : EventArgs
{
    internal readonly ImportRule import;

    public ImportEventArgs(ImportRule import)
    {
        this.import = import;
    }
}
