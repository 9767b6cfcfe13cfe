using System.Drawing;

using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace Meltetix.Menus
{
    /// <summary>
    /// The menu's views: a search bar over the table of rows. The search bar shows only for a
    /// searchable menu.
    /// </summary>
    public partial class MenuView
    {
        readonly UISearchBar searchBar;
        readonly UITableView tableView;

        public MenuView (RectangleF frame, UITableViewStyle style, bool showsSearchBar)
            : base(frame)
        {
            searchBar = new UISearchBar { Hidden = !showsSearchBar };
            tableView = new UITableView (new RectangleF (PointF.Empty, frame.Size), style);
            AddSubview (searchBar);
            AddSubview (tableView);
        }

        public UITableView TableView { get { return tableView; } }
    }
}
