using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Meltetix.TouchDraw.Misc;
using Meltetix.TouchDraw.Registration;
using GalviZo;
using Meltetix.TouchDraw.Browser.Commands;
using Meltetix.Common;
using Meltetix.MonoTouch.Views;
using Meltetix.TouchDraw.Actions;
using Meltetix.MonoTouch.VFS;
using MonoTouch.CoreGraphics;
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using GalviZo.Local;
using Meltetix.Common.Network;

namespace Meltetix.TouchDraw.Browser
{
	public partial class DetailViewController : VFSBrowserViewController
	{
		public DetailViewController (DrawingsViewController aController)
		{
			this.parentController = aController;
			this.outlineVC = new OutlineViewController (this);
		}

		/// <summary>
		/// The view is the grid of the folder the folders pane shows, with its toolbars: the one
		/// at the bottom holds the browser's buttons. A tile tapped selects its entry, one tapped
		/// twice opens it; the grid follows a folder opened in it, and a drawing saved gets a new
		/// preview.
		/// </summary>
		public override void LoadView ()
		{
			View = detailView = new DetailView (UIScreen.MainScreen.Bounds, this);
			BrowserView = detailView.BrowserView;
			directory = detailView.BrowserView.Directory;

			DrawingsViewController vBrowser = parentController;
			detailView.BottomToolbar.Items = new UIBarButtonItem[] {
				filesButton = new UIBarButtonItem ("This iPad", UIBarButtonItemStyle.Plain, vBrowser.HandleLocal),
				new UIBarButtonItem ("Cloud", UIBarButtonItemStyle.Plain, vBrowser.HandleCloud),
				new UIBarButtonItem ("Recent", UIBarButtonItemStyle.Plain, vBrowser.HandleRecent),
				new UIBarButtonItem ("Starred", UIBarButtonItemStyle.Plain, vBrowser.HandleStarred),
				new UIBarButtonItem ("New", UIBarButtonItemStyle.Plain, vBrowser.HandleNewDrawingButtonPressed),
				new UIBarButtonItem ("Folder", UIBarButtonItemStyle.Plain, vBrowser.HandleNewFolder),
				new UIBarButtonItem ("Import", UIBarButtonItemStyle.Plain, vBrowser.HandleImportButtonPressed),
				fileActions [0] = new UIBarButtonItem ("Duplicate", UIBarButtonItemStyle.Plain, vBrowser.HandleDuplicateButtonPressed),
				fileActions [1] = new UIBarButtonItem ("Delete", UIBarButtonItemStyle.Plain, vBrowser.HandleDeleteButtonPressed),
				fileActions [2] = new UIBarButtonItem ("Move", UIBarButtonItemStyle.Plain, vBrowser.HandleSendButtonPressed),
				fileActions [3] = new UIBarButtonItem ("Star", UIBarButtonItemStyle.Plain, vBrowser.HandleStarButtonPressed),
				new UIBarButtonItem ("Export", UIBarButtonItemStyle.Plain, vBrowser.HandleExportButtonPressed)
			};

			detailView.BrowserView.FileSelectedListeners += (aFile, aIndex) => parentController.MasterViewController.SelectedDirectory (directory, aIndex);
			detailView.BrowserView.FileLoadListeners += parentController.HandleFileLoadRequest;
			detailView.BrowserView.DirectoryContentsChangedListeners += HandleDirectoryShown;
			VFSEvents.Instance.FileUpdated += (aFile, aNew) => { if (aFile.Parent == directory) HandleEntryChanged (aFile, aNew); };
			VFSEvents.Instance.DirectoryUpdated += (aDirectory, aNew) => { if (aDirectory.Parent == directory && aNew) HandleEntryChanged (aDirectory, aNew); };
			VFSEvents.Instance.FileRenamed += (aFile, aOldName) => { if (aFile.Parent == directory) HandleFileRenamed (aFile, aOldName); };

			if (parentController.MasterViewController != null)
				ShowDirectory (parentController.MasterViewController.CurrentDirectory, parentController.MasterViewController.CurrentIndex, true);
		}

		/// <summary>
		/// Shows the folder in the grid with the entry at aIndex in view; aReload reads the
		/// folder's contents again even when it is the one shown. Entries deleted from it leave
		/// the grid.
		/// </summary>
		public async void ShowDirectory (VFSDirectory aDirectory, int aIndex, bool aReload)
		{
			if (aDirectory != directory || aReload) {
				directory.FileDeleted -= HandleEntryDeleted;
				directory.DirectoryDeleted -= HandleEntryDeleted;
				directory = aDirectory;
				directory.FileDeleted += HandleEntryDeleted;
				directory.DirectoryDeleted += HandleEntryDeleted;
				await SetDirectory (aDirectory);
				detailView.Title = aDirectory.Name;
			}
			detailView.BrowserView.EnsureItemVisible (aIndex, false);
		}

		/// <summary>
		/// A new entry of the folder gets its tile; a drawing written again gets a new preview.
		/// </summary>
		private void HandleEntryChanged (VFSFile aFile, bool aNew)
		{
			if (aNew)
				detailView.BrowserView.ReloadData ();
			else
				HandleFileUpdated (aFile, aNew);
		}

		private void HandleEntryDeleted (VFSFile aFile, int aIndex)
		{
			detailView.BrowserView.ReloadData ();
		}

		/// <summary>
		/// A folder opened in the grid becomes the one the folders pane shows.
		/// </summary>
		private void HandleDirectoryShown ()
		{
			VFSDirectory vShown = detailView.BrowserView.Directory;
			if (vShown != directory) {
				directory = vShown;
				parentController.MasterViewController.SelectDirectory (vShown);
			}
		}

		/// <summary>
		/// The outline of the folders opened in the folders pane.
		/// </summary>
		public OutlineViewController OutlineVC {
			get { return outlineVC; }
		}

		/// <summary>
		/// Runs the action with the grid hidden, so its changes show at once when it is done.
		/// </summary>
		public void PerformWithViewHide (Action aAction)
		{
			View.Hidden = true;
			try {
				aAction ();
			} finally {
				View.Hidden = false;
			}
		}

		/// <summary>
		/// Hides the bottom toolbar with the browser's buttons, or shows it.
		/// </summary>
		public bool HideToolbar {
			set { ((DetailView)View).BottomToolbar.Hidden = value; }
		}

		/// <summary>
		/// Whether the buttons that act on the selected entry (duplicate, delete, move, star) are
		/// on; an item received from the inbox gets them off.
		/// </summary>
		public bool Allowfileactions {
			set {
				// Reading the view makes it, and the buttons with it.
				UIView vView = View;
				foreach (UIBarButtonItem vButton in fileActions)
					vButton.Enabled = value;
			}
		}

		/// <summary>
		/// True when the entry came from the inbox other apps hand files to.
		/// </summary>
		public static bool GetOpenedFromInbox (VFSFile aFile)
		{
			return ServerManager.WasItemReceivedFromInbox (aFile.Path);
		}

		/// <summary>
		/// True while a folder that loads on demand is shown; its toolbar then offers to collapse
		/// and expand the folders pane.
		/// </summary>
		public bool Lazy {
			get { return lazyDirectory != null; }
		}

		/// <summary>
		/// Hides the folders pane, or shows it again.
		/// </summary>
		public void CollapseExpandSplitPane ()
		{
			UIView vFolders = parentController.MasterViewController.View;
			vFolders.Hidden = !vFolders.Hidden;
		}
		
		// For the iPad, we'll need a popover handler
		public UIPopoverController Popover {
			set { popoverController = value; }
		}
		
		public DetailView DetailView 
		{
			get {
				return detailView;
			}
		}

		public DrawingsViewController ParentController 
		{ 
			get { return parentController; }
		}

		public VFSDirectory Directory {
			get {
				return directory;
			}
		}

		private void HandleFileRenamed (VFSFile aFile, string aOldName)
		{
			UIView vView = detailView.BrowserView.ViewWithFile (aFile);
			// The cached preview of the renamed view is dropped, so a stale image is not shown
			// under the new name.
			if (TDFilePreviewProvider.INSTANCE.HasCachedObject (vView))
				TDFilePreviewProvider.INSTANCE.RemoveCachedObject (vView);
			
			detailView.BrowserView.ScrollToFile (aFile, true);
		}
		
		private void HandleFileUpdated (VFSFile aFile, bool aNew)
		{
			UIView vFileView = detailView.BrowserView.ViewWithFile (aFile);
			if (vFileView != null) 
			{
				TDFilePreviewProvider.INSTANCE.RemoveCachedObject (vFileView);
				UIImage vImage = TDFilePreviewProvider.INSTANCE.PreviewImage (aFile);
				if (vFileView is VFSFileView)
					((VFSFileView)vFileView).Image = vImage;
				
				detailView.BrowserView.UpdateLayout ();
				detailView.BrowserView.ScrollToFile (aFile, true);
			}

			// The same file may also be listed in the files panel, so that view is refreshed too.
			if (VirtualFileSystemViewController.Instance.Files.Contains (aFile)) 
			{
				vFileView = VirtualFileSystemViewController.Instance.FilesDirectoryView.ViewWithFile (aFile);
				TDFilePreviewProvider.INSTANCE.RemoveCachedObject (vFileView);
				UIImage vImage = TDFilePreviewProvider.INSTANCE.PreviewImage (aFile);
				if (vFileView is VFSFileView)
					((VFSFileView)vFileView).Image = vImage;

				VirtualFileSystemViewController.Instance.FilesDirectoryView.BrowserView.UpdateLayout ();

				if (aNew)
					VirtualFileSystemViewController.Instance.FilesDirectoryView.BrowserView.ScrollToFile (aFile, true);
			}
		}

		public void ReloadData() {
			VirtualFileSystemViewController.Instance.FilesDirectoryView.BrowserView.ReloadData();
		}

		public void InsertSplitViewButton (UIBarButtonItem aButton) {
			List<UIBarButtonItem> vItems = new List<UIBarButtonItem>{aButton};
			// A count of zero means the button is not inserted yet, which stops it being added
			// twice.
			if (topToolbarItemOrigCount == 0) {
				UIBarButtonItem[] vOrigItems = { detailView.NewDrawingButton, detailView.FeedbackButton, detailView.GlobalSettingsButton };
				topToolbarItemOrigCount = vOrigItems.Length;
				
				foreach (UIBarButtonItem vItem in vOrigItems)
					vItems.Add (vItem);
				
				detailView.TopToolbarItems = vItems.ToArray ();
			}
		}
		
		public void RemoveSplitViewButton () {
			// This restores the toolbar only if a split button was inserted.
			if (topToolbarItemOrigCount > 0) {
				UIBarButtonItem[] vItems = { detailView.NewDrawingButton, detailView.FeedbackButton, detailView.GlobalSettingsButton };

				detailView.TopToolbarItems = vItems;
				topToolbarItemOrigCount = 0;
			}
		}
		
		public void HandleSplitViewPopover (object aSender, EventArgs aEventArgs) {
			if (popover != null) {
				popover.Dismiss (true);
			}
		}

		public override void DidRotate (UIInterfaceOrientation fromInterfaceOrientation)
		{
			base.DidRotate (fromInterfaceOrientation);

			// Large icons use a fixed 2 per row; otherwise the count depends on the device.
			if (Preferences.Browser.UseLargeIcons)
				detailView.BrowserView.CellsPerRow = 2;
			else
				detailView.BrowserView.CellsPerRow = DeviceAccessUtils.PreferredCellCount ();
		}

		public override void ViewDidAppear (bool animated)
		{
			VirtualFileSystemViewController.Instance.Delegate = this;

			if (filesButton != null)
			{
				filesButton.Style = UIBarButtonItemStyle.Bordered;
				filesButton.Title = "This iPad";
				// The width shrinks on every appearance, so repeated visits keep making the button
				// narrower.
				filesButton.Width /= 1.5f;
			}
			
			DrawingHistory.ClearAll ();
			
			detailView.BrowserView.RefreshContentOfVisibleCells ();
		}
		
		public override void ViewDidDisappear (bool animated)
		{
			// The lazy directory is released only when it is not the shown directory and it has
			// finished loading.
			if (lazyDirectory != null && directory != lazyDirectory && lazyDirectory.IsLoaded) {
				VFSDirectory.VirtualDirectories.Remove (lazyDirectory.LocalName);
				lazyDirectory.Dispose ();
			}
		}
		
		private readonly DrawingsViewController parentController;
		private readonly UIBarButtonItem[] fileActions = new UIBarButtonItem [4];
		private readonly OutlineViewController outlineVC;
		private DetailView detailView;
		private VFSDirectory directory;
		private VFSDirectory lazyDirectory;
		private UIBarButtonItem filesButton;
		private int topToolbarItemOrigCount;
		
		// For the iPad, we'll need a popover handler
		private UIPopoverController popoverController;
		private UIPopoverController popover;
	}
}
