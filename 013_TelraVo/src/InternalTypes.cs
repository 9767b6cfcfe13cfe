using System.Collections;
using System.Collections.Generic;

using TelraVo.ModelCssInterfaces.Dom;

internal sealed class ScalarTerm : PrimitiveValueBase
{
    private readonly float value;
}

/// <summary>
/// Cursor over style text, with state that can be saved and restored for backtracking.
/// </summary>
internal interface ITokenReader
{
    string GetText();
    void SetText(string text);
    CounterState GetState();
    void SetState(CounterState state);
    StyleSourceContext GetNode();
    bool IsDelimiter(char c);
    bool IsQuote(char c);
}

/// <summary>
/// Lookup tables for keywords; they stay null until code elsewhere assigns them.
/// </summary>
internal sealed class KeywordTables
{
    internal static Dictionary<string, int> NameIndexes;
    internal static Dictionary<string, int> NameCodes;
}

/// <summary>
/// Generic filter over elements, with an extra flag argument.
/// </summary>
internal delegate T ElementFilter<T>(IDomElement element, bool value);

internal interface ITokenSource
{
    void Reset();
    IndexHolder ReadUntil(char c);
    IndexHolder ReadNext();
}

internal sealed class NamedTerm : ElementClassList
{
    private readonly string name;
}

internal sealed class AmountTerm : PrimitiveValueBase
{
    private readonly float amount;
}

/// <summary>
/// Untyped collection contract with add, remove and membership tests.
/// </summary>
internal interface IObjectCollection : ICollection, IEnumerable
{
    void Add(object item);
    void Clear();
    bool Contains(object item);
    void Remove(object item);
}

internal sealed class ChildContainer : IndexHolder
{
    private NodeList nodes;
}
