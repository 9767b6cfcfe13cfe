/*
 * Models parsed CSS and turns it into printable and queryable data. The parser fills internal
 * fields of selector, stylesheet and @media nodes, and read-only interface properties project
 * those fields, often lazily through LINQ. Stylesheet keeps top-level items in source order and
 * filters them by type. StylesheetData and the CssIterators classes wrap the models as output
 * sequences that print with array or struct delimiters. Specificity orders matches by inline flag
 * and then id, class and element counts, and PseudoElementVisitor uses it to build one element's
 * cascade on top of its parent's inherited style.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TelraVo.ModelCssInterfaces;
using TelraVo.ModelCssInterfaces.Data;
using TelraVo.ModelCssInterfaces.Dom;
using TelraVo.ModelCssInterfaces.Inherited;
using TelraVo.ModelCssInterfaces.Parsed;
using TelraVo.ModelCssInterfaces.Values;
using TelraVo.ModelCssParser;
using TelraVo.ModelCssParser.Bases;
using TelraVo.ModelCssParser.Printable;
using TelraVo.ModelCssView;
using TelraVo.ModelCssView.Terms;
using TelraVo.ModelCssData;

/// <summary>
/// A selector is one leading simple selector plus an ordered list of extra parts; both fields are
/// created with the object, so the properties below never see a null list unless a field is
/// reassigned.
/// </summary>
internal sealed class ParsedSelector : ParsedNode, ICssSelector
{
    #region ICssSelector
    public ICssSelectorSimple simpleSelector
    {
        get
        {
            return this.simple;
        }
    }

    /// <summary>
    /// Select only upcasts each item and runs lazily, so every enumeration reads the current
    /// contents of extras, and items added after this property is read still show up.
    /// </summary>
    public System.Collections.Generic.IEnumerable<ICssSelectorExtra> extraSelectors
    {
        get
        {
            return this.extras.Select<SelectorExtra, ICssSelectorExtra>(
                delegate(SelectorExtra extra)
                {
                    return extra;
                }
            );
        }
    }
    #endregion

    internal ParsedSelector.SimpleSelector simple = new ParsedSelector.SimpleSelector();
    internal ParsedSelector.ExtraList extras = new ParsedSelector.ExtraList();

    internal sealed class SimpleSelector : ParsedNode, ICssSelectorSimple
    {
        #region ICssSelectorSimple
        public string elementNameIdentifier
        {
            get
            {
                return this.elementName;
            }
        }

        /// <summary>
        /// True whenever elementPrefix holds any string, the empty string included; it does not
        /// look at elementName, which is exposed separately.
        /// </summary>
        public bool elementNameAsterisk
        {
            get
            {
                return this.elementPrefix != null;
            }
        }

        /// <summary>
        /// The same lazy upcast as extraSelectors: it reflects qualifierList at the time it is
        /// enumerated, not when the property is read.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ICssSelectorSimpleQualifier> qualifiers
        {
            get
            {
                return this.qualifierList.Select<SelectorQualifier, ICssSelectorSimpleQualifier>(
                    delegate(SelectorQualifier qualifier)
                    {
                        return qualifier;
                    }
                );
            }
        }
        #endregion

        internal string elementName;
        internal string elementPrefix;
        internal ParsedSelector.SimpleSelector.SimpleSelectorQualifierList qualifierList = new ParsedSelector.SimpleSelector.SimpleSelectorQualifierList();

        internal sealed class SimpleSelectorQualifierList : ListBase2<ParsedSelector.SimpleSelector.SelectorQualifier, ICssSelectorSimpleQualifier>
        {
        }

        /// <summary>
        /// Carries four independent slots (class, id, attribute, pseudo), each returned exactly as
        /// stored; nothing here enforces that only one is set.
        /// </summary>
        internal sealed class SelectorQualifier : ParsedNode, ICssSelectorSimpleQualifier
        {
            #region ICssSelectorSimpleQualifier
            public string @class
            {
                get
                {
                    return this.className;
                }
            }

            public string id
            {
                get
                {
                    return this.idName;
                }
            }

            public ICssSelectorSimpleQualifierAttrib attrib
            {
                get
                {
                    return this.attribQualifier;
                }
            }

            public ICssSelectorSimpleQualifierPseudo pseudo
            {
                get
                {
                    return this.pseudoQualifier;
                }
            }
            #endregion

            internal string className;
            internal string idName;
            internal SelectorQualifier.AttribQualifier attribQualifier;
            internal SelectorQualifier.PseudoQualifier pseudoQualifier;

            internal sealed class AttribQualifier : ParsedNode, ICssSelectorSimpleQualifierAttrib
            {
                #region ICssSelectorSimpleQualifierAttrib
                public System.String ident
                {
                    get
                    {
                        return this.attribName;
                    }
                }

                /// <summary>
                /// Each match flag tests only that its text field is non-null, so an empty string
                /// still counts as set, and nothing stops several flags being true together; the
                /// operator texts themselves are not exposed.
                /// </summary>
                public System.Boolean equals
                {
                    get
                    {
                        return this.attribEquals != null;
                    }
                }

                public System.Boolean includes
                {
                    get
                    {
                        return this.attribIncludes != null;
                    }
                }

                public System.Boolean dashmatch
                {
                    get
                    {
                        return this.attribDash != null;
                    }
                }

                public System.String matchIdent
                {
                    get
                    {
                        return this.attribIdent;
                    }
                }

                public System.String matchString
                {
                    get
                    {
                        return this.attribString;
                    }
                }
                #endregion

                internal string attribName;
#pragma warning disable 649
                internal string attribIdent;
                internal string attribEquals;
                internal string attribIncludes;
                internal string attribDash;
                internal string attribString;
#pragma warning restore
            }

            internal sealed class PseudoQualifier : PrintableNode, ICssSelectorSimpleQualifierPseudo
            {
                #region ICssSelectorSimpleQualifierPseudo
                public System.String id
                {
                    get
                    {
                        return this.pseudoName;
                    }
                }

                public System.String function
                {
                    get
                    {
                        return this.pseudoArgument;
                    }
                }
                #endregion

                internal string pseudoName;
                internal string pseudoArgument;

                /// <summary>
                /// Rebuilds the source form: a colon, the name, then the argument in parentheses
                /// only when it is non-null. For example, name "nth-child" with argument "2n"
                /// prints ":nth-child(2n)", and a null argument gives ":nth-child".
                /// </summary>
                protected override string getText()
                {
                    return ":" + this.pseudoName + (this.pseudoArgument == null ? "" : "(" + this.pseudoArgument + ")");
                }
            }
        }
    }

    internal sealed class SelectorExtra : ParsedNode, ICssSelectorExtra
    {
        #region ICssSelectorExtra
        public System.Nullable<char> combinator
        {
            get
            {
                // Only the first character of combinatorText is used: "+" gives '+', and both null
                // and "" give null, which is how a part with no combinator text is reported.
                return string.IsNullOrEmpty(this.combinatorText) ? (char?)null : this.combinatorText[0];
            }
        }

        public ICssSelectorSimple simpleSelector
        {
            get
            {
                // Returns null only when extraText is exactly the empty string; a null extraText
                // still returns extraSelector, which may itself be null.
                return (this.extraText == string.Empty) ? null : this.extraSelector;
            }
        }
        #endregion

        internal string combinatorText;
        internal string extraText;
        internal ParsedSelector.SimpleSelector extraSelector;
    }

    internal sealed class ExtraList : ListBase2<ParsedSelector.SelectorExtra, ICssSelectorExtra>
    {
    }
}

internal sealed partial class Specificity : System.IComparable<ICssSpecificityData>, ICssSpecificityData
{
    /// <summary>
    /// Set once by the static constructor to an instance whose HasInline is true and whose three
    /// counts are zero, so it compares above any instance that has no inline flag.
    /// </summary>
    internal static Specificity Empty;
    internal readonly bool HasInline;
    internal readonly int IdCount;
    internal readonly int ClassCount;
    internal readonly int ElementCount;

    static Specificity()
    {
        Empty = new Specificity(true);
    }

    internal Specificity(int idCount, int classCount, int elementCount)
    {
        this.IdCount = idCount;
        this.ClassCount = classCount;
        this.ElementCount = elementCount;
    }

    private Specificity(bool hasInline)
    {
        this.HasInline = hasInline;
    }

    /// <summary>
    /// Adds the counts field by field, e.g. (1,0,2) with (0,3,1) gives (1,3,3); HasInline keeps its
    /// default false whatever the inputs carry.
    /// </summary>
    internal Specificity(Specificity first, Specificity second)
    {
        this.IdCount = second.IdCount + first.IdCount;
        this.ClassCount = second.ClassCount + first.ClassCount;
        this.ElementCount = second.ElementCount + first.ElementCount;
    }

    /// <summary>
    /// A style attribute comes first, then the id, class and element counts in turn (CSS 2.1
    /// 6.4.3).
    /// </summary>
    public int CompareTo(ICssSpecificityData other)
    {
        // Precondition: other must be a Specificity, since the direct cast throws
        // InvalidCastException for any other implementation of the interface.
        Specificity vOther = (Specificity)other;
        // The inline flag decides before any count, so an inline instance with zero counts still
        // beats (5,0,0). Otherwise e.g. (0,2,1) against (0,1,9) returns positive at the class step
        // and the element counts are never compared.
        if (this.HasInline != vOther.HasInline)
            return this.HasInline ? 1 : -1;
        if (this.IdCount != vOther.IdCount)
            return this.IdCount.CompareTo(vOther.IdCount);
        if (this.ClassCount != vOther.ClassCount)
            return this.ClassCount.CompareTo(vOther.ClassCount);
        return this.ElementCount.CompareTo(vOther.ElementCount);
    }
}

/// <summary>
/// Enumerates its items and prints them as an array.
/// </summary>
internal abstract partial class ListBase<T0> : Base, System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<T0>, TelraVo.ModelCssParser.Printable.IOutputMany
{
    /// <summary>
    /// Called again by every enumeration, by children and by isEmpty, so subclasses must return a
    /// sequence that can be read more than once.
    /// </summary>
    protected abstract System.Collections.Generic.IEnumerable<T0> GetItems();

    public System.Collections.Generic.IEnumerator<T0> GetEnumerator()
    {
        return this.GetItems().GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return this.GetEnumerator();
    }

    public System.Collections.Generic.IEnumerable<IOutput> children
    {
        get
        {
            // OfType drops items that do not implement IOutput, so the printed children can be
            // fewer than the enumerated items.
            return this.GetItems().OfType<IOutput>();
        }
    }

    public override void toString(Output output)
    {
        output.appendMany(this, Output.Delimiters.Array);
    }

    public override bool isEmpty
    {
        get
        {
            // Counts every item, not only printable ones, so a list whose items are all
            // non-IOutput is not empty yet prints no children.
            return !this.GetItems().Any();
        }
    }
}

internal sealed class CssCounter : ICssCounter
{
    private string identifierText;
    private string listStyleText;
    private string separatorText;

    #region ICssCounter
    public string identifier
    {
        get
        {
            return this.identifierText;
        }
    }

    public string listStyle
    {
        get
        {
            return this.listStyleText;
        }
    }

    public string separator
    {
        get
        {
            return this.separatorText;
        }
    }
    #endregion
}

internal sealed partial class Stylesheet : ParsedNode, ICssStylesheet
{
    private ImportList importList;
    internal string charsetValue;
    private Stylesheet.RulesetCollector collector;

    internal Stylesheet()
    {
        this.importList = new ImportList();
        this.collector = new Stylesheet.RulesetCollector();
    }

    /// <summary>
    /// Adds a top-level item in source order; an import is listed among the imports as well.
    /// </summary>
    internal void add(Base item)
    {
        // Every item, imports included, goes to the collector, so objects lists imports in their
        // source position and the import list holds a second reference to the same node.
        this.collector.items.Add(item);
        if (item is ImportRule)
            this.importList.items.Add((ImportRule)item);
    }

    public string charset
    {
        get
        {
            return this.charsetValue;
        }
    }

    public System.Collections.Generic.IEnumerable<ICssImport> imports
    {
        get
        {
            return this.importList;
        }
    }

    public System.Collections.Generic.IEnumerable<object> objects
    {
        get
        {
            return this.collector;
        }
    }

    /// <summary>
    /// rulesets, medias and pages each filter the one collector by interface, lazily, so they keep
    /// source order among themselves and re-scan all items on every enumeration.
    /// </summary>
    public System.Collections.Generic.IEnumerable<ICssRuleset> rulesets
    {
        get
        {
            return this.collector.OfType<ICssRuleset>();
        }
    }

    public System.Collections.Generic.IEnumerable<ICssMedia> medias
    {
        get
        {
            return this.collector.OfType<ICssMedia>();
        }
    }

    public System.Collections.Generic.IEnumerable<ICssPage> pages
    {
        get
        {
            return this.collector.OfType<ICssPage>();
        }
    }

    /// <summary>
    /// Prints the top-level items as an array.
    /// </summary>
    public override void toString(Output output)
    {
        this.collector.toString(output);
    }

    /// <summary>
    /// Depends only on the collected items; a charset value alone does not make the sheet non-empty
    /// and is not printed by toString.
    /// </summary>
    public override bool isEmpty
    {
        get
        {
            return this.collector.isEmpty;
        }
    }

    private sealed class RulesetCollector : ComponentList<Base>
    {
    }
}

internal sealed partial class StylesheetData : CssIterators.OutputBlock, ICssStylesheetData
{
    private ICssStylesheet stylesheet;
    private RulesetIndex rulesetIndex;

    internal StylesheetData(ICssStylesheet stylesheet)
        : base(stylesheet)
    {
        this.stylesheet = stylesheet;
        this.rulesetIndex = new RulesetIndex();
    }

    /// <summary>
    /// Rulesets in source order: the top-level ones, and those of each @media rule that names a
    /// medium passing the predicate. Imported sheets are not read.
    /// </summary>
    public List<ICssRulesetData> getRulesets(Predicate<ICssMedium> isMedium)
    {
        List<ICssRulesetData> vRulesets = new List<ICssRulesetData>();
        // Walks top-level items once in source order; items that are neither rulesets nor media,
        // such as imports or pages, add nothing.
        foreach (object vItem in this.stylesheet.objects)
        {
            ICssMedia vMedia = vItem as ICssMedia;
            // A media rule contributes all its rulesets once if at least one medium passes; a
            // media rule with no mediums is skipped because Any returns false, and the predicate
            // is called only for media items.
            if (vItem is ICssRuleset)
                vRulesets.Add(this.rulesetIndex.get((ICssRuleset)vItem));
            else if (vMedia != null && vMedia.mediums.Any(delegate(ICssMedium medium) { return isMedium(medium); }))
                foreach (ICssRuleset vRuleset in vMedia.rulesets)
                    vRulesets.Add(this.rulesetIndex.get(vRuleset));
        }
        return vRulesets;
    }

    protected override System.Collections.Generic.IEnumerable<IOutput> GetChildren()
    {
        // Printing passes a predicate that accepts every medium, so the output includes rulesets
        // of every media rule that names at least one medium; the result is built once by the
        // OutputBlock cache.
        return this.getRulesets(delegate(ICssMedium medium) { return true; }).Cast<IOutput>();
    }

    protected override Output.Delimiters GetDelimiters()
    {
        return Output.Delimiters.Array;
    }
}

internal static partial class CssIterators
{
    internal abstract partial class OutputSequence : IOutput, TelraVo.ModelCssParser.Printable.IOutputMany
    {
        public abstract System.Collections.Generic.IEnumerable<TelraVo.ModelCssParser.Printable.IOutput> children
        {
            get;
        }

        protected abstract Output.Delimiters GetDelimiters();

        public void toString(Output output)
        {
            output.appendMany(this, this.GetDelimiters());
        }

        /// <summary>
        /// Enumerates children, so for an OutputBlock the first call to isEmpty already builds and
        /// caches the child list.
        /// </summary>
        public bool isEmpty
        {
            get
            {
                return !this.children.Any();
            }
        }

        /// <summary>
        /// Lets foreach walk the children.
        /// </summary>
        public System.Collections.Generic.IEnumerator<IOutput> GetEnumerator()
        {
            return this.children.GetEnumerator();
        }
    }

    internal partial class MappedOutputList<T0, T1> : CssIterators.OutputSequence where T1 : TelraVo.ModelCssParser.Printable.IOutput
    {
        protected List<T1> items;

        /// <summary>
        /// Declares the mapping shape from a source item to an output item; children returns only
        /// what is already in items.
        /// </summary>
        internal delegate T1 Mapper(T0 item);

        public override System.Collections.Generic.IEnumerable<IOutput> children
        {
            get
            {
                return this.items.Cast<IOutput>();
            }
        }

        protected override Output.Delimiters GetDelimiters()
        {
            return Output.Delimiters.Array;
        }
    }

    internal abstract class ValueOutput<T0> : CssIterators.OutputBlock
    {
        protected readonly T0 value;

        /// <summary>
        /// The value goes to the base as its cast object and is also kept here with its declared
        /// type so subclasses can read it without casting.
        /// </summary>
        protected ValueOutput(T0 value)
            : base(value)
        {
            this.value = value;
        }
    }

    internal sealed partial class ConvertedOutputList<T0> : CssIterators.OutputSequence
    {
        private List<IOutput> items;

        internal delegate TelraVo.ModelCssParser.Printable.IOutput Converter(T0 item);

        public override System.Collections.Generic.IEnumerable<IOutput> children
        {
            get
            {
                return this.items;
            }
        }

        protected override Output.Delimiters GetDelimiters()
        {
            return Output.Delimiters.Array;
        }
    }

    /// <summary>
    /// Data made from a parsed object, kept as cast, or from the terms of a value; the children
    /// are made once, on first use.
    /// </summary>
    internal abstract class OutputBlock : CssIterators.OutputSequence
    {
        protected readonly object cast;
        private readonly List<ICssStyleSheetTerm> terms;
        private List<IOutput> childList;

        protected OutputBlock(object cast)
        {
            this.cast = cast;
        }

        /// <summary>
        /// Chains to the object constructor, so cast is the first term, then collects the first
        /// term and each extra's Term, in order, as stylesheet terms.
        /// </summary>
        protected OutputBlock(ICssExpressionTerm term, System.Collections.Generic.IEnumerable<ICssExpressionExtraTerm> more)
            : this(term)
        {
            this.terms = new List<ICssStyleSheetTerm>();
            this.terms.Add((ICssStyleSheetTerm)term);
            // Each extra's Term is cast to ICssStyleSheetTerm, so a term of any other type throws
            // InvalidCastException during construction.
            this.terms.AddRange(more.Select(delegate(ICssExpressionExtraTerm extra) { return (ICssStyleSheetTerm)extra.Term; }));
        }

        protected OutputBlock(System.Collections.Generic.IEnumerable<ICssStyleSheetTerm> terms)
        {
            // A null sequence leaves terms null, in which case count and the indexer throw
            // NullReferenceException; otherwise the sequence is copied once, so later changes to
            // the source are not seen.
            this.terms = terms == null ? null : new List<ICssStyleSheetTerm>(terms);
        }

        /// <summary>
        /// Indexes the copied term list in the same order, first term at zero; an index outside
        /// zero to count minus one throws ArgumentOutOfRangeException.
        /// </summary>
        protected ICssStyleSheetTerm this[int index]
        {
            get
            {
                return this.terms[index];
            }
        }

        protected int count
        {
            get
            {
                return this.terms.Count;
            }
        }

        protected abstract System.Collections.Generic.IEnumerable<TelraVo.ModelCssParser.Printable.IOutput> GetChildren();

        public override System.Collections.Generic.IEnumerable<IOutput> children
        {
            get
            {
                // GetChildren runs only on the first read and its result is copied into a list;
                // later reads return that list, so changes in the underlying model after first use
                // are not reflected in output.
                return this.childList ?? (this.childList = new List<IOutput>(this.GetChildren()));
            }
        }
    }

    internal partial class TextOutput : IOutput
    {
        private string text;

        internal TextOutput(string text)
        {
            this.text = text;
        }

        public void toString(Output output)
        {
            output.appendString(this.text);
        }

        public bool isEmpty
        {
            get
            {
                // Treats both null and "" as empty; appendString is still handed the text as is
                // when toString is called.
                return string.IsNullOrEmpty(this.text);
            }
        }
    }
}

/// <summary>
/// Prints as a struct of the medium list and the ruleset list.
/// </summary>
internal sealed partial class MediaRule : ParsedNode, ICssMedia, IOutputMany
{
    private MediumList mediumList;
    private MediaRule.RulesetList rulesetList;

    internal MediaRule()
    {
        this.mediumList = new MediumList();
        this.rulesetList = new MediaRule.RulesetList();
    }

    internal void add(Ruleset ruleset)
    {
        this.rulesetList.items.Add(ruleset);
    }

    public System.Collections.Generic.IEnumerable<ICssMedium> mediums
    {
        get
        {
            return this.mediumList;
        }
    }

    public System.Collections.Generic.IEnumerable<ICssRuleset> rulesets
    {
        get
        {
            return this.rulesetList;
        }
    }

    public System.Collections.Generic.IEnumerable<IOutput> children
    {
        get
        {
            // Always exactly two children, the medium list first and the ruleset list second,
            // which appendMany prints as a struct even when either list is empty.
            return new IOutput[] { this.mediumList, this.rulesetList };
        }
    }

    public override void toString(Output output)
    {
        output.appendMany(this, Output.Delimiters.Struct);
    }

    private sealed class RulesetList : ListBase2<Ruleset, ICssRuleset>
    {
    }
}

internal sealed class SelectorList : ListBase2<ParsedSelector, ICssSelector>
{
}

/// <summary>
/// Keeps each item as a key of the dictionary, so an item is held at most once.
/// </summary>
internal sealed partial class CssDictionaryCollection : CssCollectionBase
{
    private System.Collections.IDictionary entries;

    internal CssDictionaryCollection(System.Collections.IDictionary entries)
        : base(entries.Keys)
    {
        this.entries = entries;
    }

    public override void Add(object item)
    {
        // Uses the indexer rather than Add, so adding an item already present replaces the entry
        // instead of throwing, which keeps each item once.
        this.entries[item] = item;
    }

    public override void Clear()
    {
        this.entries.Clear();
    }

    public override bool Contains(object item)
    {
        return this.entries.Contains(item);
    }

    public override void Remove(object item)
    {
        this.entries.Remove(item);
    }

    /// <summary>
    /// Enumerates the keys, the same view passed to the base, so the order is whatever order the
    /// underlying dictionary gives its keys.
    /// </summary>
    public override IEnumerator GetEnumerator()
    {
        return this.entries.Keys.GetEnumerator();
    }
}

/// <summary>
/// The 'inherit' keyword: it resolves to the parent's value of the property.
/// </summary>
internal sealed partial class InheritedValue : ICssAbsoluteValue, ICssRelativeValue
{
    private ValueList values;

    /// <summary>
    /// Ignores inherit entirely and returns whatever getParentValue gives for the same property
    /// name.
    /// </summary>
    public ICssAbsoluteValue getAbsolute(string propertyName, ICssInherit inherit, GetParentValue getParentValue)
    {
        return getParentValue(propertyName);
    }

    public ICssPrimitiveValue relativeValue
    {
        get
        {
            // Builds a new keyword object on every read, so two reads are never the same
            // reference.
            return new CssAbsoluteKeyword("inherit", null);
        }
    }

    public ICssPrimitiveValueList relativeValueList
    {
        get
        {
            return this.values;
        }
    }

    public ICssPrimitiveValue absoluteValue
    {
        get
        {
            // The absolute forms return the same keyword and list as the relative ones, as the
            // value is only resolved through getAbsolute.
            return this.relativeValue;
        }
    }

    public ICssPrimitiveValueList absoluteValueList
    {
        get
        {
            return this.values;
        }
    }
}

/// <summary>
/// Cascade for one element: the declarations of the rulesets of each sheet that match the element
/// and the pseudo-elements, then its style attribute, over the style of its parent.
/// </summary>
internal sealed partial class PseudoElementVisitor<T0> : VisitorBase<ElementMatch, InheritedStyle> where T0 : ElementClassList
{
    private readonly ICssPseudoElementData pseudoElementData;
    private readonly List<StylesheetEntry> rulesetGroups;
    private readonly ElementFilter<T0> filter;
    private readonly Dictionary<T0, ComputedStyle> computedStyles;

    internal PseudoElementVisitor(ICssPseudoElementData pseudoElementData, List<StylesheetEntry> rulesetGroups)
    {
        this.pseudoElementData = pseudoElementData;
        this.rulesetGroups = rulesetGroups;
    }

    internal override InheritedStyle visit(ElementMatch match)
    {
        InheritedStyle vParent = null;
        // For a non-root element the parent's style is computed first, and the parent counts as
        // root exactly when its own parent is null.
        if (!match.isRoot)
        {
            IDomElement vParentElement = match.element.parent;
            // The parent pass uses a new visitor with empty pseudo-element data and the same
            // sheets, so it recurses up to the root and rebuilds every ancestor's cascade on each
            // visit; a depth of three means three nested visits.
            vParent = new PseudoElementVisitor<T0>(CssDataFactory.emptyPseudoElements, this.rulesetGroups).visit(new ElementMatch(vParentElement, vParentElement.parent == null));
        }
        CascadeIndex vCascade = new CascadeIndex();
        // Sheets are taken in list order and rulesets in their order within each sheet, and each
        // matching ruleset adds all its declarations with the sheet's origin and the match's
        // specificity.
        foreach (StylesheetEntry vGroup in this.rulesetGroups)
        {
            foreach (ICssRulesetData vRuleset in vGroup.rulesets)
            {
                // A null specificity means the ruleset's selectors do not match this element and
                // pseudo-element data, so none of its declarations are added.
                ICssSpecificityData vSpecificity = vRuleset.matchesSelectors(match.element, this.pseudoElementData);
                if (vSpecificity != null)
                    foreach (ICssDeclarationData vDeclaration in vRuleset.declarations.enumerated)
                        vCascade.add(vDeclaration, vGroup.origin, vSpecificity);
            }
        }
        // The style attribute is parsed afresh on each visit and added after all sheet
        // declarations, as author origin with the fixed style-attribute specificity; a missing or
        // empty attribute adds nothing.
        string vStyle = match.element.getAttribute("style");
        if (!string.IsNullOrEmpty(vStyle))
            foreach (ICssDeclarationData vDeclaration in new DeclarationSequence(new CssLoader().loadDeclarations(vStyle).declarations).enumerated)
                vCascade.add(vDeclaration, Origin.Author, CssDataFactory.styleAttributeSpecificity);
        // Pairs this element's cascade with the parent's style, which is null for the root.
        return new InheritedStyle(vParent, vCascade);
    }
}
