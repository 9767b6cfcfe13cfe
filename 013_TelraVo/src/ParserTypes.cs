/// <summary>
/// Saved position of a token reader in its text, so that reading can return to it.
/// </summary>
internal sealed class CounterState
{
    internal readonly int position;

    internal CounterState(int position)
    {
        this.position = position;
    }
}

/// <summary>
/// Part of a style sheet the parser is reading, as handed to the error handlers.
/// </summary>
internal enum ParserState
{
    Stylesheet,
    Media,
    Ruleset,
    Declarations
}

// Holders that the parser and loader classes keep as fields; nothing reads them yet.

internal sealed class ParseBuffer
{
}

internal sealed class SelectorIndex
{
}

internal sealed class SourceInfo
{
}

internal sealed class DefaultRuleSet
{
}

internal sealed class DefaultStyleSet
{
}
