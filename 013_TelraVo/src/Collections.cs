/*
 * Holds the lists, indexes and small collections that the parser and the data layer share. Typed
 * node lists collect what the parser reads, and one token list is filled by tokenizing and then
 * read by index. A cache makes one data wrapper per ruleset, and a sequence turns a ruleset's
 * declarations into data objects and prints them. Several of the types only wrap an ArrayList or a
 * Stack and pass calls on to it, so their rules on indexes, counts and empty input are those of
 * the framework collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TelraVo.ModelCssInterfaces.Data;
using TelraVo.ModelCssInterfaces.Parsed;
using TelraVo.ModelCssParser.Printable;

/// <summary>
/// Declarations of a ruleset or a style attribute; the parser adds each good declaration to its
/// items in source order.
/// </summary>
internal sealed class DeclarationList : ListBase2<Declaration, ICssDeclaration>
{
    public DeclarationList()
    {
    }
}

internal sealed class ImportList : ListBase2<ImportRule, ICssImport>
{
    public ImportList()
    {
    }
}

internal sealed class MediumList : ListBase2<MediumValue, ICssMedium>
{
    public MediumList()
    {
    }
}

/// <summary>
/// Lookup from a ruleset to its data wrapper; the first get for a ruleset builds the wrapper, and
/// every later get for the same key returns that one object.
/// </summary>
internal sealed class RulesetIndex
{
    private Dictionary<ICssRuleset, RulesetData> _rulesets;

    public RulesetIndex()
    {
        _rulesets = new Dictionary<ICssRuleset, RulesetData>();
    }

    /// <summary>
    /// Data wrapper of a ruleset, made on first use.
    /// </summary>
    internal RulesetData get(ICssRuleset ruleset)
    {
        RulesetData vData;
        // The assignment inside the Add argument sets vData, so one step both stores the new
        // wrapper and returns it; a key already present is never replaced.
        if (!_rulesets.TryGetValue(ruleset, out vData))
            _rulesets.Add(ruleset, vData = new RulesetData(ruleset));
        return vData;
    }
}

internal sealed partial class RangeCollection : IEnumerable
{
    private IList _ranges;

    public IEnumerator GetEnumerator()
    {
        return _ranges.GetEnumerator();
    }
}

internal sealed partial class RulesetSequence : IEnumerable
{
    private IList _rulesets;

    public IEnumerator GetEnumerator()
    {
        return _rulesets.GetEnumerator();
    }
}

/// <summary>
/// Declarations of one ruleset as data, in source order; prints as an array.
/// </summary>
internal sealed partial class DeclarationSequence : IEnumerable, ICssDeclarationsData, IOutput, IOutputMany
{
    private IList _declarations;

    /// <summary>
    /// Each declaration is wrapped once, here, so enumeration yields DeclarationData objects and
    /// never the parsed declarations themselves.
    /// </summary>
    internal DeclarationSequence(IEnumerable<ICssDeclaration> declarations)
    {
        _declarations = new ArrayList();
        foreach (ICssDeclaration vDeclaration in declarations)
            _declarations.Add(new DeclarationData(vDeclaration));
    }

    public IEnumerator GetEnumerator()
    {
        return _declarations.GetEnumerator();
    }

    /// <summary>
    /// The Cast is lazy and runs only when enumerated; it holds because the constructor adds only
    /// DeclarationData items.
    /// </summary>
    public IEnumerable<ICssDeclarationData> enumerated
    {
        get { return _declarations.Cast<ICssDeclarationData>(); }
    }

    public IEnumerable<IOutput> children
    {
        get { return _declarations.Cast<IOutput>(); }
    }

    /// <summary>
    /// Prints every child between array delimiters through the Output helper; isEmpty below reports
    /// a ruleset with no declarations.
    /// </summary>
    public void toString(Output output)
    {
        output.appendMany(this, Output.Delimiters.Array);
    }

    public bool isEmpty
    {
        get { return _declarations.Count == 0; }
    }
}

internal sealed partial class RuleCollection : IEnumerable
{
    /// <summary>
    /// Static, so every RuleCollection shares these two objects.
    /// </summary>
    public static DefaultRuleSet defaultRules;
    public static DefaultStyleSet defaultStyles;
    /// <summary>
    /// Tokens in the order they were read; the parser reads them back through the indexer as
    /// CssToken.
    /// </summary>
    protected IList items;

    public RuleCollection()
    {
        items = new ArrayList();
    }

    /// <summary>
    /// Appends at the end, so a token's position here is the index the parser uses to reach it.
    /// </summary>
    public void AddToken(TokenInfo token)
    {
        items.Add(token);
    }

    public int Count
    {
        get { return items.Count; }
    }

    /// <summary>
    /// Casts to TokenInfo; an index outside 0 to Count − 1 throws ArgumentOutOfRangeException from
    /// the ArrayList.
    /// </summary>
    public TokenInfo this[int index]
    {
        get { return (TokenInfo)items[index]; }
    }

    public IEnumerator GetEnumerator()
    {
        return items.GetEnumerator();
    }
}

internal static class StylesheetQuery
{
    private static ElementFilter<NamedTerm> _termFilter;
    private static ElementFilter<ElementClassList> _classListFilter;
}

/// <summary>
/// Sends the ICollection members to the wrapped collection; subclasses supply adding, removal,
/// lookup and enumeration.
/// </summary>
internal abstract class CssCollectionBase : ICollection, IEnumerable, IObjectCollection
{
    protected ICollection innerCollection;

    public abstract void Add(object item);
    public abstract void Clear();
    public abstract bool Contains(object item);
    public abstract void Remove(object item);
    public abstract IEnumerator GetEnumerator();

    public CssCollectionBase(ICollection collection)
    {
        innerCollection = collection;
    }

    public virtual int Count
    {
        get { return innerCollection.Count; }
    }

    public bool IsSynchronized
    {
        get { return innerCollection.IsSynchronized; }
    }

    public object SyncRoot
    {
        get { return innerCollection.SyncRoot; }
    }

    public void CopyTo(Array array, int index)
    {
        innerCollection.CopyTo(array, index);
    }
}

internal sealed class StateStack
{
    protected Stack stack;

    public StateStack()
    {
        stack = new Stack();
    }

    public void Reset()
    {
        stack.Clear();
    }

    public void Push(ParsedNode node)
    {
        stack.Push(node);
    }
}

/// <summary>
/// Gives an ArrayList typed method names; InsertAt boxes its int, and RemoveFirst removes only the
/// first item equal to the value and does nothing when there is none.
/// </summary>
internal sealed class SortableList
{
    private ArrayList _list;

    public SortableList()
    {
        _list = new ArrayList();
    }

    public void Clear()
    {
        _list.Clear();
    }

    public void CopyTo(Array array)
    {
        _list.CopyTo(array);
    }

    public void CopyToIndex(Array array, int arrayIndex)
    {
        _list.CopyTo(array, arrayIndex);
    }

    public void CopyRangeTo(int index, Array array, int arrayIndex, int count)
    {
        _list.CopyTo(index, array, arrayIndex, count);
    }

    public void InsertAt(int index, int value)
    {
        _list.Insert(index, value);
    }

    public void InsertRange(int index, SortableList other)
    {
        _list.InsertRange(index, other._list);
    }

    public void RemoveAt(int index)
    {
        _list.RemoveAt(index);
    }

    public void RemoveFirst(int value)
    {
        _list.Remove(value);
    }

    public void RemoveRange(int index, int count)
    {
        _list.RemoveRange(index, count);
    }

    public void Reverse()
    {
        _list.Reverse();
    }

    public void ReverseRange(int index, int count)
    {
        _list.Reverse(index, count);
    }

    public void SetRange(int index, SortableList other)
    {
        _list.SetRange(index, other._list);
    }

    /// <summary>
    /// With no comparer, each item's IComparable decides the order, and that includes items brought
    /// in from another list by InsertRange or SetRange.
    /// </summary>
    public void Sort()
    {
        _list.Sort();
    }

    public void SortWith(IComparer comparer)
    {
        _list.Sort(comparer);
    }

    public void SortRange(int index, int count, IComparer comparer)
    {
        _list.Sort(index, count, comparer);
    }

    public void TrimToSize()
    {
        _list.TrimToSize();
    }
}
