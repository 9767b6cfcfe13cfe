/*
 * List of primitive values, kept with the text of the whole list given at construction. Length,
 * indexing and enumeration go straight to the backing list, and the text is never rebuilt from the
 * items.
 */
using System.Collections;
using System.Collections.Generic;
using TelraVo.ModelCssInterfaces.Values;

internal sealed partial class ValueList : IEnumerable, IEnumerable<ICssPrimitiveValue>, ICssPrimitiveValueList, ICssValue, ICssValueList
{
    private List<ICssPrimitiveValue> _values;
    private string _cssText;

    internal ValueList(List<ICssPrimitiveValue> values, string cssText)
    {
        _values = values;
        _cssText = cssText;
    }

    public int length
    {
        get { return _values.Count; }
    }

    /// <summary>
    /// An index outside 0 to length − 1 throws ArgumentOutOfRangeException from the List.
    /// </summary>
    public ICssValue this[int index]
    {
        get { return _values[index]; }
    }

    public string cssText
    {
        get { return _cssText; }
    }

    public CssValueType cssValueType
    {
        get { return CssValueType.ValueList; }
    }

    public IEnumerator<ICssPrimitiveValue> GetEnumerator()
    {
        return _values.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return _values.GetEnumerator();
    }
}
