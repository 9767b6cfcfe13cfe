/*
 * Enumerable list backed by an ArrayList that starts empty; enumeration goes straight to that
 * list.
 */
using System.Collections;

#region class: Item Collection

internal sealed partial class ItemCollection : IEnumerable
{
    IList _rulesets;

    public ItemCollection()
    {
        _rulesets=new ArrayList();
    }

    public IEnumerator GetEnumerator()
    {
        return _rulesets.GetEnumerator();
    }
}

#endregion
