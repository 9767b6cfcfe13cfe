/*
 * Read-only element view that selector matching navigates: tag name, attributes, parent and
 * previous sibling. PseudoElements is a yes-or-no test on a pseudo-element name.
 */
namespace TelraVo.ModelCssInterfaces.Dom
{
    public interface IDomElement
    {
        string tagName { get; }
        string getAttribute(string name);
        IDomElement parent { get; }
        IDomElement previousSibling { get; }
        string toString();
    }

    public delegate bool PseudoElements(string pseudoElement);
}
