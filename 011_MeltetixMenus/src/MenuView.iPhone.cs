/*
 * Search half of MenuView. Once Searchable is set to true, the search bar's typing, cancel and
 * search-button events are forwarded as plain string events. LayoutSubviews places the bar above
 * the table.
 */
using System;

using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace Meltetix.Menus
{
    public partial class MenuView : UIView
    {
        public event Action<string> SearchPressed;
        public event Action<string> SearchTextChanged;
        public event Action SearchCanceled;

        /// <summary>
        /// Only true has an effect; handlers are added here and never removed.
        /// </summary>
        public bool Searchable
        {
            set
            {
                if (value)
                {
                    searchBar.TextChanged += HandleSearchTextChanged;
                    searchBar.CancelButtonClicked += HandleCancelButtonClicked;
                    searchBar.SearchButtonClicked += HandleSearchButtonClicked;
                }
            }
        }

         void HandleSearchTextChanged (object sender, UISearchBarTextChangedEventArgs e)
        {
            // Any text change shows Cancel so the user can leave the search.
            searchBar.ShowsCancelButton = true;
            if (SearchTextChanged != null)
            {
                SearchTextChanged(e.SearchText);
            }
        }

        void HandleCancelButtonClicked(object sender, EventArgs e)
        {
            // Cancel hides itself, notifies listeners, then empties the bar and dismisses the
            // keyboard.
            searchBar.ShowsCancelButton = false;
            if (SearchCanceled != null)
            {
                SearchCanceled();
            }
            searchBar.Text = "";
            searchBar.ResignFirstResponder();
        }

        void HandleSearchButtonClicked(object sender, EventArgs e)
        {
            if (SearchPressed != null)
            {
                SearchPressed(searchBar.Text);
            }
            searchBar.ResignFirstResponder();
        }

        /// <summary>
        /// The search bar takes the top 44 points when shown; the table fills the rest.
        /// </summary>
        public override void LayoutSubviews ()
        {
            base.LayoutSubviews ();
            // Example: with the bar visible in a 320×480 view the table gets (0, 44, 320, 436);
            // with the bar hidden the table fills (0, 0, 320, 480), and the hidden bar still gets
            // its 44-point frame.
            float top = searchBar.Hidden ? 0 : 44;
            searchBar.Frame = new System.Drawing.RectangleF (0, 0, Bounds.Width, 44);
            tableView.Frame = new System.Drawing.RectangleF (0, top, Bounds.Width, Bounds.Height - top);
        }
    }
}
