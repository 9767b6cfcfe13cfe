/// <summary>
/// Holds an index, a maximum index and a list of character offsets, all read-only.
/// </summary>
internal sealed class LayoutState
{
    readonly int _index;
    readonly int _maxIndex;
    readonly SortableList _charOffsetList;
}
