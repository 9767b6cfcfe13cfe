using System;
using System.Collections.Generic;
using TelraVo.ModelCssInterfaces.Data;
using TelraVo.ModelCssInterfaces.Inherited;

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

    private sealed partial class CascadeKey : IComparable<CascadeKey>
    {
        /// <summary>
        /// Rank and specificity together order competing declarations.
        /// </summary>
        private int _rank;
        private ICssSpecificityData _specificity;
    }

    private sealed class CascadeEntry
    {
        private CascadeKey _key;
        private ICssRelativeValue _value;

        internal CascadeEntry(CascadeKey key, ICssRelativeValue value)
        {
            _key = key;
            _value = value;
        }
    }
}
