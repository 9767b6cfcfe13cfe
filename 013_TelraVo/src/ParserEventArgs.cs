using System;

/// <summary>
/// Context and rules are fixed at construction; selector and parent rule are set afterwards.
/// </summary>
internal sealed class RuleEventArgs : EventArgs
{
    private StyleSourceContext _context;
    private RuleCollection _rules;
    private SelectorNode _selector;
    private StyleSourceContext _parentRule;

    public RuleEventArgs(StyleSourceContext context, RuleCollection rules)
    {
        _context = context;
        _rules = rules;
    }

    public void SetSelector(SelectorNode selector)
    {
        _selector = selector;
    }

    public void SetParentRule(StyleSourceContext parentRule)
    {
        _parentRule = parentRule;
    }
}

internal sealed class RulesetEventArgs : EventArgs
{
    private StyleContext _styleContext;
    private ValueSequence _values;
    private CounterState2 _counterState;
    private bool _handled;

    public RulesetEventArgs(StyleContext styleContext, ValueSequence values, CounterState2 counterState)
    {
        _styleContext = styleContext;
        _values = values;
        _counterState = counterState;
    }

    /// <summary>
    /// Lets a handler record that it has dealt with the ruleset values.
    /// </summary>
    public void SetHandled(bool handled)
    {
        _handled = handled;
    }
}

internal sealed class ImportEventArgs : EventArgs
{
    private StyleSourceContext _context;
    private bool _ignored;

    public ImportEventArgs(StyleSourceContext context)
    {
        _context = context;
    }

    /// <summary>
    /// Lets a handler record that the import should be ignored.
    /// </summary>
    public void SetIgnored(bool ignored)
    {
        _ignored = ignored;
    }
}
