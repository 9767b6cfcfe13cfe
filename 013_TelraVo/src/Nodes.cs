/*
 * Small node and holder types used while parsing. A source context carries a parse's text and
 * start state, and an index holder marks a position in a declaration list. Tokens share a base
 * with a fixed kind and text, and printable nodes print their text as a single item. The loader
 * reads its text and state from a request object, while several other types here only hold fields.
 */
using TelraVo.ModelCssInterfaces.Parsed;
using TelraVo.ModelCssParser.Bases;
using TelraVo.ModelCssParser.Printable;

/// <summary>
/// A new one is made on each call of the loader's GetNode, carrying the text and the start state.
/// </summary>
internal sealed class StyleSourceContext : ParsedNode
{
    private NodeList _nodes;
    private string _text;
    private CounterState _counterState;

    public StyleSourceContext(NodeList nodes, string text, CounterState counterState)
    {
        _nodes = nodes;
        _text = text;
        _counterState = counterState;
    }
}

internal sealed class SelectorContext
{
    private IndexHolder _indexHolder;
    private IObjectCollection _items;
}

/// <summary>
/// Its index never changes; RuleInitializer's ReadNext makes a new holder for each step.
/// </summary>
internal class IndexHolder
{
    private int _index;
    private SelectorIndex _selectorIndex;

    public IndexHolder(int index)
    {
        _index = index;
    }

    internal int index
    {
        get { return _index; }
    }
}

/// <summary>
/// Base of the tokens the parser reads; the kind and text are fixed at construction, and the kind
/// is compared with the CssToken kind constants.
/// </summary>
internal abstract class TokenInfo
{
    private int _kind;
    private string _text;

    protected TokenInfo(int kind, string text)
    {
        _kind = kind;
        _text = text;
    }

    internal int kind
    {
        get { return _kind; }
    }

    internal string text
    {
        get { return _text; }
    }
}

internal abstract class PrintableNode : Base
{
    protected abstract string getText();

    protected PrintableNode()
    {
    }

    /// <summary>
    /// Prints the node's text as one item; a node without text counts as empty.
    /// </summary>
    public override void toString(Output output)
    {
        // Both null and empty text count as empty, so a medium with no name reports itself as
        // empty.
        output.appendString(getText());
    }

    public override bool isEmpty
    {
        get { return string.IsNullOrEmpty(getText()); }
    }
}

internal sealed partial class MediumValue : PrintableNode, ICssMedium
{
    /// <summary>
    /// A public field that the media-list parser fills in lower case; mediaType and the printed
    /// text both read it.
    /// </summary>
    public string mediaTypeText;

    public MediumValue()
    {
    }

    public string mediaType
    {
        get { return mediaTypeText; }
    }

    protected override string getText()
    {
        return mediaTypeText;
    }
}

internal abstract class NodeBase
{
    protected NodeBase()
    {
    }
}

internal sealed class ShortNode : NodeBase
{
    private short _value;
}

internal sealed class FlagNode : NodeBase
{
    private bool _value;
}

internal sealed class SpanBounds
{
    protected int startValue;
    protected int endValue;
}

internal sealed class TripleRange
{
    protected int startValue;
    protected int middleValue;
    protected int endValue;
}

internal sealed class SourceRange
{
    private int _start;
    private int _end;
    private int _line;
    private int _column;
    private int _length;
}

/// <summary>
/// The text is set once, while SetContent can replace the state later; that is how the parser hands
/// its start state to the loader.
/// </summary>
internal sealed class LoadRequest
{
    private string _text;
    private CounterState _content;

    public LoadRequest(string text)
    {
        _text = text;
    }

    public void SetContent(CounterState content)
    {
        _content = content;
    }

    internal string text
    {
        get { return _text; }
    }

    internal CounterState content
    {
        get { return _content; }
    }
}
