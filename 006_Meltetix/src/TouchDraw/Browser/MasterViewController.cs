using System.Collections.Generic;
using System.Linq;
using GalviZo;
using Meltetix.MonoTouch.Views;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Browser
{
	/// <summary>
	/// The browser's master pane: the folders of the directory shown, starting at the user's
	/// drawings.
	/// </summary>
	public class MasterViewController : MTNavigationController
	{
		private readonly VFSDirectory currentDirectory;

		public MasterViewController () : base (new UITableViewController ())
		{
			currentDirectory = TDConstants.VirtualDocumentsDirectory;

			UITableViewController vFolders = (UITableViewController) TopViewController;
			vFolders.Title = currentDirectory.Name;
			vFolders.TableView.Source = new FolderSource (currentDirectory);
		}

		public VFSDirectory CurrentDirectory {
			get { return currentDirectory; }
		}

		/// <summary>
		/// One row per folder of the directory, by name.
		/// </summary>
		private class FolderSource : UITableViewSource
		{
			private readonly List<VFSFile> folders;

			public FolderSource (VFSDirectory aDirectory)
			{
				folders = aDirectory.Children.Where (vChild => vChild.IsDirectory).ToList ();
			}

			public override int RowsInSection (UITableView tableView, int section)
			{
				return folders.Count;
			}

			public override UITableViewCell GetCell (UITableView tableView, NSIndexPath indexPath)
			{
				UITableViewCell vCell = new UITableViewCell (UITableViewCellStyle.Default, null);
				vCell.TextLabel.Text = folders [indexPath.Row].Name;
				return vCell;
			}
		}
	}
}
