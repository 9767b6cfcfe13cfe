using System.Collections.Generic;
using System.Linq;
using GalviZo;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Browser.Views
{
	/// <summary>
	/// Lists a folder's subfolders (and, if asked, its files) to choose from: a tapped entry goes
	/// to the watcher, a tapped folder opens in a folder view of its own with the same bar buttons.
	/// </summary>
	public class StandardFolderViewController : UITableViewController
	{
		private readonly VFSDirectory directory;
		private readonly FolderWatcher watcher;
		private List<VFSFile> entries;

		public StandardFolderViewController (VFSDirectory aDirectory, FolderWatcher aWatcher)
		{
			directory = aDirectory;
			watcher = aWatcher;
			Title = aDirectory.Name;
		}

		public VFSDirectory CurrentDirectory {
			get { return directory; }
		}

		/// <summary>
		/// Files are listed after the folders.
		/// </summary>
		public bool ShowFiles { get; set; }

		/// <summary>
		/// The bar buttons of this folder view and the ones opened from it.
		/// </summary>
		public void SetButtons (UIBarButtonItem aLeft, UIBarButtonItem aRight)
		{
			NavigationItem.LeftBarButtonItem = aLeft;
			NavigationItem.RightBarButtonItem = aRight;
		}

		public override void ViewDidLoad ()
		{
			base.ViewDidLoad ();
			TableView.Source = new EntrySource (this);
		}

		public override void ViewWillAppear (bool animated)
		{
			entries = null;
			base.ViewWillAppear (animated);
			if (watcher != null)
				watcher.ActiveController = this;
		}

		/// <summary>
		/// Makes the folder here and lists it.
		/// </summary>
		public async void CreateNewDirectoryAndRefresh (UITableViewCell aCell, string aName)
		{
			await directory.CreateDirectoryAsync (aName);
			entries = null;
			TableView.ReloadData ();
		}

		private List<VFSFile> Entries {
			get { return entries ?? (entries = directory.Children.Where (vChild => ShowFiles || vChild.IsDirectory).ToList ()); }
		}

		private void HandleSelected (int aRow)
		{
			VFSFile vEntry = Entries [aRow];
			if (watcher != null)
				watcher.FileSelected (vEntry);
			VFSDirectory vDirectory = vEntry as VFSDirectory;
			if (vDirectory == null)
				return;
			StandardFolderViewController vNext = new StandardFolderViewController (vDirectory, watcher) { ShowFiles = ShowFiles };
			vNext.SetButtons (NavigationItem.LeftBarButtonItem, NavigationItem.RightBarButtonItem);
			NavigationController.PushViewController (vNext, true);
		}

		private class EntrySource : UITableViewSource
		{
			private readonly StandardFolderViewController owner;

			public EntrySource (StandardFolderViewController aOwner)
			{
				owner = aOwner;
			}

			public override int RowsInSection (UITableView tableView, int section)
			{
				return owner.Entries.Count;
			}

			public override UITableViewCell GetCell (UITableView tableView, NSIndexPath indexPath)
			{
				UITableViewCell vCell = new UITableViewCell (UITableViewCellStyle.Default, null);
				vCell.TextLabel.Text = owner.Entries [indexPath.Row].Name;
				return vCell;
			}

			public override void RowSelected (UITableView tableView, NSIndexPath indexPath)
			{
				owner.HandleSelected (indexPath.Row);
			}
		}
	}
}
