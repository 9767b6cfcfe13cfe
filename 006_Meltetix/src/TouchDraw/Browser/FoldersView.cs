using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Meltetix.MonoTouch.Threading;
using GalviZo;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Browser
{
	public class FoldersView: UIView
	{
		private readonly DetailViewController dvc;
		private readonly FoldersViewController parentController;
		private VFSDirectory directory;
		private VFSDirectory originalDirectory;
		private bool isLocalRootDirectory;
		private bool isSearchResults;

		private UIView mainView;
		private UISearchBar localSearchBar;
		private UITableView tableView;
		private SearchDelegate searchDelegate;

		private List<VFSDirectory> directories = new List<VFSDirectory>();
		private bool loading;
		private string searchText = "";
		private Task loadTask = Task.CompletedTask;

		public FoldersView(DetailViewController aDVC, FoldersViewController aParentController)
		{
			dvc = aDVC;
			parentController = aParentController;
			Initialize();
		}

		/// <summary>
		/// The folders of aDirectory under a search bar, with a last row that tells of loading or
		/// of an error.
		/// </summary>
		public FoldersView(RectangleF aFrame, FoldersViewController aParentController, VFSDirectory aDirectory) : base(aFrame)
		{
			parentController = aParentController;
			directory = originalDirectory = aDirectory;
			isLocalRootDirectory = aDirectory == VFSManager.Instance.LocalFileStore.Root;
			Initialize();
		}

		public UITableView TableView
		{
			get;
			private set;
		}

		public VFSDirectory Directory
		{
			set
			{
				directory = originalDirectory = value;
				isLocalRootDirectory = value == VFSManager.Instance.LocalFileStore.Root;
				isSearchResults = false;
				ReloadDirectories();
			}
		}

		/// <summary>
		/// The folder shown, for the outline of the folders above the grid.
		/// </summary>
		public string Outline
		{
			get { return directory == null ? null : directory.Name; }
		}

		/// <summary>
		/// The folders listed, search results while searching.
		/// </summary>
		public IList<VFSDirectory> Directories
		{
			get { return directories; }
		}

		/// <summary>
		/// The last load failed; the status row then offers to retry, or to log in.
		/// </summary>
		public bool Error { get; private set; }

		public bool ErrorLogin { get; private set; }

		public bool Loading
		{
			set
			{
				loading = value;
				tableView.ReloadData();
			}
		}

		private void Initialize()
		{
			AutoresizingMask = UIViewAutoresizing.FlexibleWidth | UIViewAutoresizing.FlexibleHeight;
			mainView = new UIView(Bounds) { AutoresizingMask = AutoresizingMask };
			localSearchBar = new UISearchBar { Frame = new RectangleF(0, 0, Bounds.Width, 44), Text = "" };
			searchDelegate = new SearchDelegate(localSearchBar, DoSearch, ClearSearch);
			localSearchBar.Delegate = searchDelegate;
			localSearchBar.CancelButtonClicked += HandleSearchBarCancelButtonClicked;
			tableView = new UITableView(new RectangleF(0, 44, Bounds.Width, Bounds.Height - 44), UITableViewStyle.Plain) { Source = new FolderSource(this) };
			TableView = tableView;
			mainView.AddSubview(localSearchBar);
			mainView.AddSubview(tableView);
			AddSubview(mainView);
		}

		public override void LayoutSubviews()
		{
			mainView.Frame = Bounds;
			localSearchBar.Frame = new RectangleF(0, 0, Bounds.Width, 44);
			tableView.Frame = new RectangleF(0, 44, Bounds.Width, Bounds.Height - 44);
		}

		public void Resize(RectangleF aBounds)
		{
			Frame = aBounds;
		}

		/// <summary>
		/// Reads the folder's entries and lists its folders; true when the list changed.
		/// </summary>
		public Task<bool> LoadContents()
		{
			Task<bool> vLoad = LoadContentsInner();
			loadTask = vLoad;
			return vLoad;
		}

		private async Task<bool> LoadContentsInner()
		{
			List<VFSDirectory> vOld = directories;
			try
			{
				IEnumerable<VFSDirectory> vLoaded = directory == null ? Enumerable.Empty<VFSDirectory>() : await directory.GetDirectoriesAsync();
				directories = vLoaded.Where(vDirectory => vDirectory.Name.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
				Error = ErrorLogin = false;
			}
			catch (Exception)
			{
				Error = true;
				ErrorLogin = directory != null && directory.IsRemote;
			}
			await MainThread.Start(() => tableView.ReloadData());
			return !vOld.SequenceEqual(directories);
		}

		public Task WaitForLoadToEnd()
		{
			return loadTask;
		}

		/// <summary>
		/// Shows an error row when the directory could not be read; false then, true once loaded.
		/// </summary>
		public Task<bool> LoadError(VFSDirectory aDirectory)
		{
			if (Error)
				tableView.ReloadData();
			return Task.FromResult(!Error);
		}

		/// <summary>
		/// A folder on this device is always at hand, so there is no cache to show instead.
		/// </summary>
		public bool ReloadFromCacheWhenOffline()
		{
			return false;
		}

		/// <summary>
		/// The bar's button acts only on a listed folder, not while it loads or shows search
		/// results.
		/// </summary>
		public void UpdateAddButton()
		{
			UIBarButtonItem vButton = parentController.NavigationItem.RightBarButtonItem;
			if (vButton != null)
				vButton.Enabled = !loading && !isSearchResults;
		}

		public void LoginClicked()
		{
			ErrorLogin = false;
			tableView.ReloadData();
		}

		public void RenameDirectory(VFSDirectory aDirectory, string aOldName)
		{
			ResortDirectories();
		}

		public void ResortDirectories()
		{
			directories = directories.OrderBy(vDirectory => vDirectory.Name, StringComparer.OrdinalIgnoreCase).ToList();
			tableView.ReloadData();
		}

		public async void ReloadDirectories()
		{
			await LoadContents();
		}

		/// <summary>
		/// Only folders are listed, so a file's change shows only as the folder's new contents.
		/// </summary>
		public void RenameFile(VFSFile aFile, string aOldName)
		{
			ReloadFiles();
		}

		public void ReloadFiles()
		{
			tableView.ReloadData();
		}

		public void HandleFileDeleted(VFSFile aFile, int aIndex)
		{
			ReloadFiles();
		}

		public void HandleDirectoryDeleted(VFSDirectory aDirectory, int aIndex)
		{
			directories.Remove(aDirectory);
			tableView.ReloadData();
		}

		private async void HandleSearchBarCancelButtonClicked(Object sender, EventArgs e)
		{
			localSearchBar.Text = "";
			await LoadContents();
		}

		private async void ClearSearch()
		{
			searchText = "";
			isSearchResults = false;
			directory = originalDirectory;
			await LoadContents();
		}

		/// <summary>
		/// Unlike InvokeInThread, this overload also takes the view the background work belongs to.
		/// </summary>
		public static void Invoke(UIView aView, Action aInBackground, Action aUponCompletion, string aErrorMessage)
		{
			InvokeInThread(aInBackground, aUponCompletion, aErrorMessage);
		}

		/// <summary>
		/// Runs the work on a thread of its own and then the completion on the main thread; a
		/// failure is told with the message instead.
		/// </summary>
		public static void InvokeInThread(Action aInBackground, Action aUponCompletion, string aErrorMessage)
		{
			Meltetix.MonoTouch.Threading.Thread.Start(() => {
				try {
					aInBackground();
				} catch (Exception) {
					MainThread.Execute(() => new UIAlertView(aErrorMessage, null, null, "OK").Show());
					return;
				}
				if (aUponCompletion != null)
					MainThread.Execute(aUponCompletion);
			});
		}

		private async void DoSearch()
		{
			await DoSearch(localSearchBar.Text);
		}

		/// <summary>
		/// Exported under the Objective-C search-button selector so UIKit can call this overload by
		/// that name.
		/// </summary>
		[global::MonoTouch.Foundation.Export("searchBarSearchButtonClicked:")]
		private async Task DoSearch(string aString)
		{
			searchText = aString ?? "";
			isSearchResults = searchText.Length > 0;
			await LoadContents();
		}

		/// <summary>
		/// One row per folder, then the status row: loading, an error, or nothing.
		/// </summary>
		private class FolderSource : UITableViewSource
		{
			private readonly FoldersView view;

			public FolderSource(FoldersView aView)
			{
				view = aView;
			}

			public override int RowsInSection(UITableView tableView, int section)
			{
				return view.directories.Count + ((view.loading || view.Error) ? 1 : 0);
			}

			public override UITableViewCell GetCell(UITableView tableView, NSIndexPath indexPath)
			{
				UITableViewCell vCell = new UITableViewCell(UITableViewCellStyle.Default, null);
				if (indexPath.Row < view.directories.Count)
					vCell.TextLabel.Text = view.directories[indexPath.Row].Name;
				else
					vCell.TextLabel.Text = view.loading ? "Loading..." : view.ErrorLogin ? "Log in" : "Could not load. Tap to retry.";
				return vCell;
			}

			public override void RowSelected(UITableView tableView, NSIndexPath indexPath)
			{
				view.parentController.HandleFileSelectedTable(indexPath.Row);
			}
		}

		/// <summary>
		/// Routes search-bar events to the search and cancel callbacks supplied by FoldersView.
		/// </summary>
		private class SearchDelegate: UISearchBarDelegate
		{
			private UISearchBar bar;
			private Action doSearch;
			private Action doCancel;
			private ClearDelegate clearDelegate;
			private MTTimer timer;

			public SearchDelegate(UISearchBar aBar, Action aDoSearch, Action aDoCancel)
			{
				bar = aBar;
				doSearch = aDoSearch;
				doCancel = aDoCancel;
				// Typing searches once the text has rested for half a second.
				timer = new MTTimer { Delay = 500, Finish = () => MainThread.Execute(doSearch) };
			}

			public override void SearchButtonClicked(UISearchBar searchBar)
			{
				timer.Stop();
				doSearch();
			}

			public override void TextChanged(UISearchBar searchBar, string searchText)
			{
				if (string.IsNullOrEmpty(searchText))
					HandleClear();
				else
					timer.Start();
			}

			private void HandleClear()
			{
				timer.Stop();
				doCancel();
			}
		}

		/// <summary>
		/// Watches the search field so that clearing it triggers the clear callback.
		/// </summary>
		private class ClearDelegate: UITextFieldDelegate
		{
			private UITextField textField;
			private Action doClear;
			private MTTimer timer;

			public ClearDelegate(UITextField aTextField, Action aDoClear)
			{
				textField = aTextField;
				doClear = aDoClear;
				timer = new MTTimer(0.1, true, MakeCallback);
			}

			private void MakeCallback()
			{
				if (string.IsNullOrEmpty(textField.Text))
				{
					timer.Stop();
					MainThread.Execute(doClear);
				}
			}
		}
	}
}
