/*
 * Depth-first walk that calls an action on every element of type T in a section and in its nested
 * sections, with an optional predicate to skip some.
 */
using System;

namespace Meltetix.Menus
{
    public static class SectionExtensions
    {
        public static void VisitAllChildElementsOfType<T>(this Section target, Action<T> action, Func<T, bool> where = null)
            where T : Element
        {
            foreach (var element in target.Elements)
            {
                var section = element as Section;
                // A nested section's children are visited before the section itself, which is also
                // visited when it is a T. Only visible (filtered) elements are walked.
                if (section != null) section.VisitAllChildElementsOfType(action, where);
                var tElement = element as T;
                if (tElement != null && (where == null || where(tElement))) action(tElement);
            }
        }
    }
}
