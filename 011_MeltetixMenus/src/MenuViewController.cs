/*
 * Controller that shows one Section in a MenuView and connects the table source, the search bar
 * and the menu context. The source draws the section's current element list and handles taps. The
 * controller forwards the source's Refreshed and NothingToSelect events, dismissing its popover
 * first when nothing is left to select. Searching narrows the section through SearchCriteria: live
 * mode filters after a timer delay following the last keystroke, and explicit mode filters when
 * the search button is pressed. The timer is created in ViewDidLoad, after LoadView has wired the
 * search handlers.
 */
using System;
using System.Threading.Tasks;

using MonoTouch.UIKit;
using MonoTouch.Foundation;

using Meltetix;
using Meltetix.MonoTouch.Threading;

namespace Meltetix.Menus
{
    public class MenuViewController : UIViewController
    {
        protected MenuViewTableSource source;
        protected UIPopoverController popover;

        UITableViewStyle style;

        MTTimer searchTimer;
        
        public MenuViewController (Section section, UITableViewStyle style=UITableViewStyle.Grouped)
        {
            this.style = style;
            
            // The source must exist before the Section setter runs, because the setter writes
            // through it.
            source = new MenuViewTableSource ();
            this.Section = section;
            source.NothingToSelect += HandleNothingToSelect;
            source.Refreshed += HandleRefreshed;
        }

        public UIPopoverController Popover { set { popover = value; } }

        public UITableViewStyle Style { get { return style; } }

        /// <summary>
        /// Assigning null detaches the section from the source only; the previous section keeps its
        /// Controller link.
        /// </summary>
        public Section Section {
            set
            {
                source.Section = value;
                if (source.Section != null)
                {
                    source.Section.Controller = this;
                    // Writes the section's own context back through its setter, which marks the
                    // context as set, rebuilds the filtered list and refreshes.
                    source.Section.Context = MenuContext;
                }
            }
        }
        
        /// <summary>
        /// The context is stored on the section, not the controller; with no section the getter
        /// returns null and the setter does nothing.
        /// </summary>
        public object MenuContext {
            get
            {
                return (source.Section == null ? null : source.Section.Context);
            }
            set
            {
                if (source.Section != null) source.Section.Context = value;
            }
        }
        
        /// <summary>
        /// Dismisses the popover when one was given, then lets listeners react.
        /// </summary>
        void HandleNothingToSelect()
        {
            if (popover != null) popover.Dismiss (true);
            if (NothingToSelect != null) NothingToSelect ();
        }

        void HandleRefreshed()
        {
            if (Refreshed != null) Refreshed ();
        }

        public void Refresh()
        {
            source.RefreshTable ();
        }
        
        /// <summary>
        /// A table of the section's rows, under a search bar when the section can be searched.
        /// </summary>
        public override void LoadView ()
        {
            // The search mode is read once, when the view loads; changing SearchMode later does
            // not rewire the bar.
            SearchMode searchMode = source.Section == null ? SearchMode.None : source.Section.SearchMode;
            var menuView = new MenuView (UIScreen.MainScreen.Bounds, style, searchMode != SearchMode.None);
            menuView.TableView.Source = source;
            source.TableView = menuView.TableView;
            if (searchMode != SearchMode.None)
            {
                menuView.Searchable = true;
                menuView.SearchCanceled += HandleSearchCanceled;
                // Live mode reacts to every text change; Explicit waits for the search button.
                if (searchMode == SearchMode.Live)
                    menuView.SearchTextChanged += HandleSearchTextChanged;
                else
                    menuView.SearchPressed += HandleSearchPressed;
            }
            View = menuView;
        }

        public override void ViewDidLoad ()
        {
            searchTimer = new MTTimer();
            base.ViewDidLoad ();
        }

        void HandleSearchTextChanged (string criteria)
        {
            // Stops any pending filter, so only the last text typed within the delay is applied.
            searchTimer.Stop();
            if (string.IsNullOrEmpty (criteria))
            {
                source.Section.ClearSearchCriteria ();
                Refresh ();
            }
            else
            {
                // Example: typing "a" then "b" within the delay restarts the timer at "b", so only
                // "ab" is filtered on.
                searchTimer.Delay = 200;
                searchTimer.Finish = delegate {
                                         // The filter and the table reload are posted to the main
                                         // thread because they update UIKit views.
                                         InvokeOnMainThread(
                                             delegate
                                             {
                                                 // Case-insensitive substring match on the element's
                                                 // name, and unnamed elements never match. Example:
                                                 // "ope" matches "Open" and "Scope" but not "Copy".
                                                 source.Section.SearchCriteria = (e) => e.name != null && e.name.ToUpperInvariant ().Contains (criteria.ToUpperInvariant ());
                                                 Refresh ();
                                             }
                                         );
                };
                searchTimer.Start ();
            }
        }

        void HandleSearchCanceled ()
        {
            // Clearing the criteria rebuilds the filtered list from the context; Refresh then
            // reloads the table to show it.
            source.Section.ClearSearchCriteria ();
            Refresh ();
        }

        void HandleSearchPressed (string criteria)
        {
            searchTimer.Stop();
            if (string.IsNullOrEmpty (criteria))
            {
                source.Section.ClearSearchCriteria ();
                Refresh ();
            }
            else
            {
                // Same match rule as live search, applied at once.
                source.Section.SearchCriteria = delegate(Element e) {
                    return e.name != null && e.name.ToUpperInvariant ().Contains (criteria.ToUpperInvariant ());
                };
                Refresh ();                
            }
        }

        public override void ViewWillAppear(bool animated)
        {
            // Reloads before appearing, so rows reflect changes made while the view was hidden.
            Refresh ();
            base.ViewWillAppear (animated);
        }

        public override void ViewDidAppear(bool animated)
        {
            // The menu services also call HandlePresented when they show a menu, so Presented
            // listeners can be called twice for one showing.
            if (source.Section != null) source.Section.HandlePresented ();
            base.ViewDidAppear (animated);
        }

        public event Action Refreshed;
        
        public event Action NothingToSelect;

        /// <summary>
        /// Subscriptions go straight to the source, which raises the event when a row's accessory
        /// is tapped.
        /// </summary>
        public event Func<NSIndexPath, Element, Task<MenuAction>> AccessoryPressedAsync {
            add { source.AccessoryPressedAsync += value; }
            remove { source.AccessoryPressedAsync -= value; }
        }
    }
}
