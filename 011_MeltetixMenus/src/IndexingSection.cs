namespace Meltetix.Menus
{
    public partial class IndexingSection : Section
    {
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

        /// <summary>
        /// The element is indexed before it is added, so the index is ready when Add refreshes.
        /// </summary>
        public void AddIndexedElement(Element element)
        {
            indexAnElement(element);

            Add(element);
        }


    }
}
