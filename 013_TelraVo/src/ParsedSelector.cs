using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TelraVo.ModelCssInterfaces;
using TelraVo.ModelCssInterfaces.Data;
using TelraVo.ModelCssInterfaces.Inherited;
using TelraVo.ModelCssInterfaces.Parsed;
using TelraVo.ModelCssInterfaces.Values;
using TelraVo.ModelCssParser;
using TelraVo.ModelCssParser.Bases;
using TelraVo.ModelCssParser.Printable;

/// <summary>
/// One simple selector followed by zero or more extras, each pairing an optional combinator with
/// another simple selector. Both parts are created with the selector, so they are never null unless
/// replaced.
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

    public System.Collections.Generic.IEnumerable<ICssSelectorExtra> extraSelectors
    {
        get
        {
            // Exposes the stored extras as the interface type without copying; the sequence is
            // lazy and reflects the list each time it is enumerated.
            return this.extras.Select<SelectorExtra, ICssSelectorExtra>(
                delegate(SelectorExtra extra)
                {
                    return extra;
                }
            );
        }
    }
    #endregion

    private ParsedSelector.SimpleSelector simple = new ParsedSelector.SimpleSelector();
    private ParsedSelector.ExtraList extras = new ParsedSelector.ExtraList();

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

        public bool elementNameAsterisk
        {
            get
            {
                // True whenever an element prefix was recorded at all, whatever its text, so a
                // non-null prefix is what marks the asterisk form.
                return this.elementPrefix != null;
            }
        }

        public System.Collections.Generic.IEnumerable<ICssSelectorSimpleQualifier> qualifiers
        {
            get
            {
                // Lazy projection onto the interface type, so callers see later changes to the
                // qualifier list.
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
        /// A qualifier carries a class, id, attribute or pseudo part; the others remain null, and
        /// readers should test each one for null.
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

                public System.Boolean equals
                {
                    get
                    {
                        // Each match flag is set by the presence of its operator text, not its
                        // content; a non-null empty string still counts as present.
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

                /// <summary>
                /// Only the attribute name is assigned directly here; the operator and match fields
                /// are read through the interface properties and stay null unless filled in
                /// elsewhere, so their warnings are silenced.
                /// </summary>
                internal string attribName;
#pragma warning disable 649
                internal string attribIdent;
                internal string attribEquals;
                internal string attribIncludes;
                internal string attribDash;
                internal string attribString;
#pragma warning restore
            }

            /// <summary>
            /// The pseudo name is reported as id and its argument, if any, as function; function is
            /// null for a pseudo without an argument.
            /// </summary>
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
                // The first character of the combinator text is the combinator; null or empty text
                // means no explicit combinator, reported as null.
                return string.IsNullOrEmpty(this.combinatorText) ? (char?)null : this.combinatorText[0];
            }
        }

        public ICssSelectorSimple simpleSelector
        {
            get
            {
                // Only an extra text exactly equal to the empty string hides the selector; a null
                // extra text still returns the stored selector.
                return (this.extraText == string.Empty) ? null : this.extraSelector;
            }
        }
        #endregion

        internal string combinatorText;
        internal string extraText;
        private ParsedSelector.SimpleSelector extraSelector;
    }

    internal sealed class ExtraList : ListBase2<ParsedSelector.SelectorExtra, ICssSelectorExtra>
    {
    }
}

internal sealed partial class Specificity : System.IComparable<ICssSpecificityData>, ICssSpecificityData
{
    /// <summary>
    /// Shared zero-count instance marked inline; the other constructors always leave HasInline
    /// false.
    /// </summary>
    internal static Specificity Empty;
    internal readonly bool HasInline;
    internal readonly int IdCount;
    internal readonly int ClassCount;
    internal readonly int ElementCount;

    /// <summary>
    /// Empty is built once per type and is a static field that is not readonly, so anything
    /// assigning to it changes it for every user.
    /// </summary>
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

    /// <summary>
    /// Used only for the shared Empty instance, which has all counts zero and only the inline flag
    /// set.
    /// </summary>
    private Specificity(bool hasInline)
    {
        this.HasInline = hasInline;
    }

    /// <summary>
    /// Combines two specificities by adding each count separately, for example (1,2,0) and (0,1,3)
    /// give (1,3,3). HasInline is never carried over, so a combined value is never inline. Sums are
    /// unchecked and wrap on overflow.
    /// </summary>
    internal Specificity(Specificity first, Specificity second)
    {
        this.IdCount = second.IdCount + first.IdCount;
        this.ClassCount = second.ClassCount + first.ClassCount;
        this.ElementCount = second.ElementCount + first.ElementCount;
    }
}

internal abstract partial class ListBase<T0> : Base, System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<T0>
{
    protected abstract System.Collections.Generic.IEnumerable<T0> GetItems();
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

    private sealed class RulesetCollector : ComponentList<Base>
    {
    }
}

internal sealed partial class StylesheetData : CssIterators.OutputBlock, ICssStylesheetData
{
    private ICssStylesheet stylesheet;
    private RulesetIndex rulesetIndex;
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
    }

    internal partial class MappedOutputList<T0, T1> : CssIterators.OutputSequence where T1 : TelraVo.ModelCssParser.Printable.IOutput
    {
        protected List<T1> items;

        /// <summary>
        /// Maps each source item to one output item for the list held in items.
        /// </summary>
        internal delegate T1 Mapper(T0 item);
    }

    internal abstract class ValueOutput<T0> : CssIterators.OutputBlock
    {
        protected readonly T0 value;

        protected ValueOutput(T0 value)
        {
            this.value = value;
        }
    }

    internal sealed partial class ConvertedOutputList<T0> : CssIterators.OutputSequence
    {
        private List<IOutput> items;

        /// <summary>
        /// Turns one source item into one output, which this list stores as IOutput.
        /// </summary>
        internal delegate TelraVo.ModelCssParser.Printable.IOutput Converter(T0 item);
    }

    internal abstract class OutputBlock : CssIterators.OutputSequence
    {
        protected abstract System.Collections.Generic.IEnumerable<TelraVo.ModelCssParser.Printable.IOutput> GetChildren();
    }

    internal partial class TextOutput : IOutput
    {
        private string text;

        internal TextOutput(string text)
        {
            this.text = text;
        }
    }
}

internal sealed partial class MediaRule : ParsedNode, ICssMedia
{
    private MediumList mediumList;
    private MediaRule.RulesetList rulesetList;

    private sealed class RulesetList : ListBase2<Ruleset, ICssRuleset>
    {
    }
}

internal sealed class SelectorList : ListBase2<ParsedSelector, ICssSelector>
{
}

internal sealed partial class CssDictionaryCollection : CssCollectionBase
{
    private System.Collections.IDictionary entries;
}

internal sealed partial class InheritedValue : ICssAbsoluteValue, ICssRelativeValue
{
    private ValueList values;
}

internal sealed partial class PseudoElementVisitor<T0> : VisitorBase<ElementMatch, InheritedStyle> where T0 : ElementClassList
{
    private readonly ICssPseudoElementData pseudoElementData;
    private readonly List<RulesetGroup> rulesetGroups;
    private readonly ElementFilter<T0> filter;
    private readonly Dictionary<T0, ComputedStyle> computedStyles;
}
