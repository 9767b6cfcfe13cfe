using MonoTouch.UIKit;
using MonoTouch.Foundation;

namespace Meltetix.TouchDraw.Library
{
	/// <summary>
	/// Table delegate for the entry list; selecting a row does nothing.
	/// </summary>
	public class LibraryEntryTableDelegate : UITableViewDelegate
	{
		private readonly LibraryEntryViewController libraryViewController;

		public LibraryEntryTableDelegate (LibraryEntryViewController aController) : base ()
		{
			libraryViewController = aController;
		}

		public override void RowSelected (UITableView tableView, NSIndexPath indexPath)
		{
		}
	}
}
