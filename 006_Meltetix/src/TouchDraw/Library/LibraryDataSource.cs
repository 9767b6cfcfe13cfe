/*
 * Supplies the library list's rows: row 0 is the search field and the rows after it hold the
 * library names. GetCell builds a new LibraryCell on every call. CommitEditingStyle ignores row 0
 * and maps delete and insert onto the manager, changing the table rows only as the manager's
 * results allow.
 */
using IxdeRia.Core;
using IxdeRia.Util;
using Meltetix.Undo;
using Meltetix.Undo.Edit;
using GalviZo;



using MonoTouch.UIKit;
using MonoTouch.Foundation;

namespace Meltetix.TouchDraw.Library
{
	public class LibraryDataSource : UITableViewDataSource
	{
		private readonly EditorLibraryManager libraryManager;
		private LibraryCell entryCell;


		public LibraryDataSource(LibraryViewController aController)
		{
			libraryManager = aController.LibraryManager;
		}


		/// <summary>
		/// The search row, then a row for each library.
		/// </summary>
		public override int RowsInSection (UITableView tableView, int section)
		{
			return libraryManager.LibraryModel.LibraryCount + 1;
		}

		/// <summary>
		/// The search row shows the filter, each other row its library's name.
		/// </summary>
		public override UITableViewCell GetCell (UITableView tableView, NSIndexPath indexPath)
		{
			var cell = new LibraryCell (libraryManager, tableView);
			if (indexPath.Row == 0) {
				cell.TextField.Placeholder = Strings.SearchPatternDefault;
				cell.TextField.Text = libraryManager.Filter;
			}
			else
				cell.TextField.Text = libraryManager.LibraryModel.GetLibraryName (indexPath.Row - 1);
			return cell;
		}


		public void Done ()
		{
		}


		public override void CommitEditingStyle (UITableView tableView, UITableViewCellEditingStyle editingStyle, NSIndexPath indexPath)
		{
			switch (indexPath.Row)
			{
			case 0 :
				break;

			default :
				switch (editingStyle)
				{
				case UITableViewCellEditingStyle.Delete :
					// The row is removed from the table only when RemoveLibrary returns true.
					if (libraryManager.RemoveLibrary (indexPath.Row))
						tableView.DeleteRows (new NSIndexPath[] { indexPath }, UITableViewRowAnimation.Middle);
					break;

				case UITableViewCellEditingStyle.Insert :
					// AddLibrary returns the row for the new library. The tapped cell's text is
					// reset to the name stored at its row before the new row is inserted.
					NSIndexPath newIndexPath = NSIndexPath.FromRowSection(libraryManager.AddLibrary(null, indexPath.Row), 0);
					((LibraryCell)tableView.CellForRow(indexPath)).TextField.Text = libraryManager.Libraries[indexPath.Row].Name;
					tableView.InsertRows(new NSIndexPath[] { newIndexPath }, UITableViewRowAnimation.Middle);
					break;
				}
				break;
			}
		}
	}
}
