using System;
using System.IO;
using System.Threading.Tasks;
using Meltetix.MonoTouch.Threading;
using Meltetix.TouchDraw.Resources;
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

		public FoldersView(DetailViewController aDVC, FoldersViewController aParentController)
		{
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
			}
		}

		private void Initialize()
		{
		}

		public override void LayoutSubviews()
		{
		}

		private async void HandleSearchBarCancelButtonClicked(Object sender, EventArgs e)
		{
		}

		private async void ClearSearch()
		{
		}

		/// <summary>
		/// Unlike InvokeInThread, this overload also takes the view the background work belongs to.
		/// </summary>
		public static void Invoke(UIView aView, Action aInBackground, Action aUponCompletion, string aErrorMessage)
		{
		}

		public static void InvokeInThread(Action aInBackground, Action aUponCompletion, string aErrorMessage)
		{
		}

		private void DoSearch()
		{
		}

		/// <summary>
		/// Exported under the Objective-C search-button selector so UIKit can call this overload by
		/// that name.
		/// </summary>
		[Export("searchBarSearchButtonClicked:")]
		private async Task DoSearch(string aString)
		{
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
			}

			public override void SearchButtonClicked(UISearchBar searchBar)
			{
			}

			public override void TextChanged(UISearchBar searchBar, string searchText)
			{
			}

			private void HandleClear()
			{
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
			}

			private void MakeCallback()
			{
			}
		}
	}
}
