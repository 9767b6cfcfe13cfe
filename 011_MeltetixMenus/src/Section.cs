/*
 * An element that is also a list of elements, shown as one menu. It keeps the full list and a
 * filtered list built from two filters: the context, which keeps elements whose Context is null or
 * equal to the section's, and the search predicate. Count, the indexer and Elements read the
 * filtered list when a search is set or the filtered list is non-empty, and the full list
 * otherwise. Setting Context or SearchCriteria rebuilds the filtered list and refreshes; Add,
 * Insert and Remove change only the full list and refresh. Refresh raises WillRefresh, reloads the
 * attached controller, then raises DidRefresh.
 */
using System;
using System.Collections.Generic;

using MonoTouch.UIKit;

using Meltetix;

namespace Meltetix.Menus
{
    public class Section : Element, System.Collections.IEnumerable
    {
        /// <summary>
        /// The controller showing this section; Refresh reloads it.
        /// </summary>
        MenuViewController childController;
        readonly List<Element> elements;
        /// <summary>
        /// Filtered subset. While a search is set it is shown even when empty, so a search that
        /// matches nothing shows no element; otherwise an empty subset shows the full list.
        /// </summary>
        readonly List<Element> filteredElements;
        
        object context;
        /// <summary>
        /// Tells a context set to null, which still builds a filtered list in which every element
        /// passes, apart from no context at all, which skips filtering unless a search is set.
        /// </summary>
        bool contextHasBeenSet;
        
        float headerHeight;
        
        SearchMode searchMode;
        Func<Element, bool> searchCriteria;
        
        public Section ()
            : this(Guid.NewGuid().ToString())
        {
        }
        
        public Section (string id)
            : this(id, null)
        {
        }
        
        public Section (string id, string bundle)
            :  base(id, bundle)
        {
            elements = new List<Element>();
            filteredElements = new List<Element>();
        }
        
        public event Action<Section> WillRefresh;
        public event Action<Section> DidRefresh;
        public event Action<Section> Presented;
        
        public virtual float HeaderHeight { set { headerHeight = value; } }
        
        public SearchMode SearchMode { get { return searchMode; } set { searchMode = value; } }
        
        /// <summary>
        /// Because this uses new rather than override, the setter runs only through a Section-typed
        /// reference; through an Element reference the base getter returns null, so nested sections
        /// always pass a parent's context test.
        /// </summary>
        public new virtual object Context
        {
            get
            {
                return context;
            }
            set
            {
                context = value;
                contextHasBeenSet = true;

                // Cleared before refilling because FilterByContext only appends.
                filteredElements.Clear ();
                FilterByContext ();
               
                if (WillRefresh != null) WillRefresh (this);
                if (childController != null) childController.Refresh ();

                if (DidRefresh != null) DidRefresh (this);
            }
        }

        public virtual Func<Element, bool> SearchCriteria
        {
            set
            {               
                // Null ends the search but, unlike ClearSearchCriteria, also refreshes.
                searchCriteria = value;
                filteredElements.Clear ();
                FilterByContext ();
                if (WillRefresh != null)
                    WillRefresh (this);
                if (childController != null)
                    childController.Refresh ();

                if (DidRefresh != null)
                    DidRefresh (this);
            }
        }
        
        public override MenuViewController Controller
        {
            set
            {
                // Passes the controller and this section's navigation controller to every current
                // child, then drops its own navigation reference; elements added later get
                // neither.
                childController = value;
                for (int i = 0; i < elements.Count; i++)
                {
                    elements[i].Controller = childController;
                    elements[i].NavigationController = ExplicitNavigationController;
                }
                NavigationController = null;
            }
        }

        public int Count {
            get {
                // Example: a search that matches nothing gives 0; with no search, a context filter
                // that keeps 2 of 5 elements gives 2, and one that keeps none falls back to all 5.
                return (searchCriteria != null || filteredElements.Count > 0 ? filteredElements.Count : elements.Count);
            }
        }

        /// <summary>
        /// Must choose the list the same way Count does, so table row indexes line up.
        /// </summary>
        public Element this[int idx] { get { return (searchCriteria != null || filteredElements.Count > 0 ? filteredElements[idx] : elements[idx]); } }

        public override string CellId { get { return "SectionMenuCell"; } }
        
        public System.Collections.Generic.IEnumerable<Element> Elements {
            get {
                if (searchCriteria != null || filteredElements.Count > 0)
                {
                    foreach (Element e in filteredElements) yield return e;
                    
                    yield break;
                }
                
                foreach (Element e in elements) yield return e;
            }
        }
        
        /// <summary>
        /// Returns to no context filtering and refreshes; the filtered list is emptied, not
        /// rebuilt.
        /// </summary>
        public void ClearContext()
        {
            contextHasBeenSet = false;
            context = null;
            filteredElements.Clear ();
            Refresh ();
        }
        
        public void ClearSearchCriteria()
        {
            // Rebuilds from the context alone and does not refresh; callers reload the table
            // themselves.
            searchCriteria = null;
            filteredElements.Clear ();
            FilterByContext ();
        }
        
        virtual public void Refresh()
        {
            if (WillRefresh != null) WillRefresh (this);
            if (childController != null) childController.Refresh ();
            if (DidRefresh != null) DidRefresh (this);
        }
        
        public void Add(Element element)
        {
            // Parent is set here but Controller is not; only the Controller setter passes that
            // down.
            element.Parent = this;

            elements.Add (element);
            Refresh ();
        }
        
        public void Insert(int idx, params Element[] newElements)
        {
            foreach (Element e in newElements)
                e.Parent = this;

            // An index at or past the end appends, so a large idx never throws; a negative idx
            // makes InsertRange throw.
            if (idx >= elements.Count)
            {
                elements.AddRange (newElements);
                Refresh();
                return;
            }
            
            elements.InsertRange (idx, newElements);
            Refresh();
        }

        public void Remove(Element e)
        {
            var idx = elements.IndexOf (e);
            // An element that is not in the list gives -1, and RemoveAt throws
            // ArgumentOutOfRangeException for it.
            Remove (idx);
        }

        public void Remove(int idx)
        {
            elements.RemoveAt (idx);
            Refresh ();
        }
        
        public void RemoveRange(int start, int count)
        {
            elements.RemoveRange (start, count);
            Refresh ();
        }
        
        public void Clear()
        {
            elements.Clear ();
            Refresh ();
        }

        protected override void Dispose (bool disposing)
        {
            // Children are disposed whether or not disposing is true, and child sections dispose
            // their own children in turn.
            foreach (Element e in elements) e.Dispose ();
            
            base.Dispose (disposing);
        }
        
        void FilterByContext()
        {
            // With neither filter active the filtered list stays empty, so readers fall back to
            // the full list.
            if (!contextHasBeenSet && searchCriteria == null)
                return;
         
            if (!contextHasBeenSet)
            {
                foreach (Element e in elements)
                    if (searchCriteria == null || searchCriteria (e))
                        filteredElements.Add (e);
            } else
            {
                // An element passes when it has no context, when the section's context is null, or
                // when the two are Equal. Example: with context "A", elements with contexts null,
                // "A" and "B" keep null and "A".
                foreach (Element e in elements)
                    if ((e.Context == null || context == null || e.Context.Equals(context)) &&
                        (searchCriteria == null || searchCriteria (e)))
                    {
                        filteredElements.Add (e);                        
                    }
            }
        }

        public override void Removed ()
        {
            // Each child section passes the notice on to its own children.
            foreach (var element in elements)
                element.Removed ();
        }

        protected override void ConfigureCell (UITableViewCell cell)
        {
            cell.TextLabel.Text = name;
        }
        
        /// <summary>
        /// Holds null; the menu services assign it to detach a controller from its section.
        /// </summary>
        static public Section Empty = null;

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator ()
        {
            return Elements.GetEnumerator ();
        }
        
        public void Sort(Comparison<Element> comparison)
        {
            elements.Sort (comparison);
            
            // The rebuilt filtered list follows the full list's order, which is already sorted
            // here.
            if (filteredElements.Count > 1)
                filteredElements.Sort (comparison);
        }
        
        internal void HandlePresented()
        {
            // Raised by MenuViewController when it appears and by the services when they show a
            // menu.
            if (Presented != null)
                Presented (this);
        }
    }
}
