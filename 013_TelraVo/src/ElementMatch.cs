/*
 * Pairs an element with a flag telling whether it is the root; both values are fixed at
 * construction.
 */
using TelraVo.ModelCssInterfaces.Dom;

#region class: Element Match

internal sealed class ElementMatch
{
    internal readonly IDomElement element;
    internal readonly bool isRoot;

    internal ElementMatch(IDomElement element, bool isRoot)
    {
        this.element=element;
        this.isRoot=isRoot;
    }
}

#endregion
