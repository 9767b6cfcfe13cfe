/*
 * Section that also keeps an id lookup of the elements passed to AddIndexedElement, filling the
 * lookup before each element joins the section.
 */
using System.Collections.Generic;

namespace Meltetix.Menus
{
    /// <summary>
    /// Section that indexes its elements by id as they are added.
    /// </summary>
    public partial class IndexingSection : Section
    {
        readonly Dictionary<string, Element> index = new Dictionary<string, Element>();

        public IndexingSection()
            : base()
        {
        }

		public IndexingSection(string id)
            : base(id)
        {
        }

        public IndexingSection(string id, string bundle)
            : base(id, bundle)
        {
        }

        public void AddIndexedElement(Element element)
        {
            // Indexing comes first, so the element is already in the lookup when Add's refresh
            // runs.
            indexAnElement(element);

            Add(element);
        }

        void indexAnElement(Element element)
        {
            // Because this is an indexer write, a second element with the same id replaces the
            // first in the lookup while both stay in the section; a null id throws.
            index[element.Id] = element;
        }


    }
}
