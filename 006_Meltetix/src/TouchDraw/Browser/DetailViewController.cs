using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Meltetix.TouchDraw.Actions.VFS;
using Meltetix.TouchDraw.Browser.Sorter;
using Meltetix.TouchDraw.Core.Services;
using Meltetix.TouchDraw.Misc;
using Meltetix.TouchDraw.Registration;
using GalviZo;
using Meltetix.TouchDraw.Browser.Commands;
using Meltetix.Common;
using Meltetix.MonoTouch.Views;
using Meltetix.TouchDraw.Actions;
using Meltetix.TouchDraw.Actions.Clipboard;
using Meltetix.TouchDraw.Actions.Export;
using Meltetix.TouchDraw.Actions.Help;
using Meltetix.TouchDraw.Dialogs;
using Meltetix.MonoTouch.VFS;
using MonoTouch.CoreGraphics;
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using GalviZo.Local;

namespace Meltetix.TouchDraw.Browser
{
	public partial class DetailViewController : MTBasicViewController
	{
		public DetailViewController (DrawingsViewController aController)
		{
			this.parentController = aController;
		}

		/// <summary>
		/// The view is the grid of the user's drawings with its toolbars.
		/// </summary>
		public override void LoadView ()
		{
			View = detailView = new DetailView (UIScreen.MainScreen.Bounds, this);
			directory = detailView.BrowserView.Directory;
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
			if (directory != lazyDirectory && lazyDirectory.IsLoaded) {
				VFSDirectory.VirtualDirectories.Remove (lazyDirectory.LocalName);
				lazyDirectory.Dispose ();
			}
		}
		
		private readonly DrawingsViewController parentController;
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
