using System;
using System.Collections.Generic;
using TelraVo.ModelCssInterfaces.Data;
using TelraVo.ModelCssInterfaces.Inherited;
using TelraVo.ModelCssView;

internal sealed class CascadeIndex
{
    /// <summary>
    /// Keyed by string, so a later entry for the same key replaces the earlier one.
    /// </summary>
    private Dictionary<string, CascadeEntry> _entries;

    public CascadeIndex()
    {
        _entries = new Dictionary<string, CascadeEntry>();
    }

    /// <summary>
    /// Keeps the declaration when it weighs at least as much as the one kept for its property, so
    /// among equals the one added last wins.
    /// </summary>
    internal void add(ICssDeclarationData declaration, Origin origin, ICssSpecificityData specificity)
    {
        CascadeEntry vKept;
        CascadeKey vKey = new CascadeKey(declaration.important, origin, specificity);
        if (!_entries.TryGetValue(declaration.property, out vKept) || vKey.CompareTo(vKept._key) >= 0)
            _entries[declaration.property] = new CascadeEntry(vKey, declaration.expression);
    }

    /// <summary>
    /// Value that won the cascade for a property, or null when nothing declares it.
    /// </summary>
    internal ICssRelativeValue get(string property)
    {
        CascadeEntry vKept;
        return _entries.TryGetValue(property, out vKept) ? vKept._value : null;
    }

    private sealed partial class CascadeKey : IComparable<CascadeKey>
    {
        /// <summary>
        /// Rank and specificity together order competing declarations.
        /// </summary>
        private int _rank;
        private ICssSpecificityData _specificity;

        /// <summary>
        /// Rank by origin and importance, lowest first (CSS 2.1 6.4.1): user agent, user, author,
        /// author !important, user !important.
        /// </summary>
        internal CascadeKey(bool important, Origin origin, ICssSpecificityData specificity)
        {
            _rank = !important || origin == Origin.UserAgent ? (int)origin : (origin == Origin.Author ? 3 : 4);
            _specificity = specificity;
        }

        public int CompareTo(CascadeKey other)
        {
            return _rank != other._rank ? _rank.CompareTo(other._rank) : _specificity.CompareTo(other._specificity);
        }
    }

    private sealed class CascadeEntry
    {
        internal CascadeKey _key;
        internal ICssRelativeValue _value;

        internal CascadeEntry(CascadeKey key, ICssRelativeValue value)
        {
            _key = key;
            _value = value;
        }
    }
}
