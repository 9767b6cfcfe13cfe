using MonoTouch.UIKit;
using MonoTouch.Foundation;

namespace Meltetix.TouchDraw.Library
{
	/// <summary>
	/// Table delegate for the library list; selecting a library's row opens its stencils, the
	/// search row is edited in place.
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
			if (indexPath.Row == 0)
				return;
			await libraryViewController.LibraryManager.SelectLibrary (indexPath.Row);
			// Pushed where the list is in a navigation controller, else shown over the list.
			var entries = new LibraryEntryViewController (libraryViewController);
			if (libraryViewController.NavigationController != null)
				libraryViewController.NavigationController.PushViewController (entries, true);
			else
				libraryViewController.PresentViewController (entries, true, null);
		}
	}
}
