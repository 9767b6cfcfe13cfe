using MonoTouch.UIKit;
using MonoTouch.Foundation;

namespace Meltetix.TouchDraw.Library
{
	/// <summary>
	/// Table delegate for the library list; selecting a row does nothing.
	/// </summary>
	public class LibraryTableDelegate : UITableViewDelegate
	{
		private readonly LibraryViewController libraryViewController;

		public LibraryTableDelegate (LibraryViewController aController) : base ()
		{
			libraryViewController = aController;
		}

		public override async void RowSelected (UITableView tableView, NSIndexPath indexPath)
		{
		}
	}
}
