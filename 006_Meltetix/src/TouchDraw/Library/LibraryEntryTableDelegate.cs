using MonoTouch.UIKit;
using MonoTouch.Foundation;

namespace Meltetix.TouchDraw.Library
{
	/// <summary>
	/// Table delegate for the entry list; selecting a row picks its stencil for the editor's
	/// library tool, which the next touch on the drawing drops.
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
			libraryViewController.LibraryManager.SelectFigure (indexPath.Row);
			libraryViewController.LibraryManager.Editor.ActivateLibraryTool ();
		}
	}
}
