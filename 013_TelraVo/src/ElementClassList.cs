/*
 * Keeps an element's style attribute as it was at construction, and creates a list for changed
 * styles only when collecting is asked for; otherwise the list is null.
 */
using System.Collections.Generic;
using TelraVo.ModelCssInterfaces.Dom;

internal class ElementClassList
{
    private readonly string _oldStyle;
    private readonly List<string> _changedStyles;

    internal ElementClassList(IDomElement element, bool doCollect)
    {
        _oldStyle = element.getAttribute("style");
        _changedStyles = doCollect ? new List<string>() : null;
    }
}
