using System;
using System.Threading.Tasks;
using GalviZo;
using Meltetix.MonoTouch;
using Meltetix.MonoTouch.Views;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Browser
{
	/// <summary>
	/// The browser's master pane: the folders of the directory shown, starting at the user's
	/// drawings. It keeps the directory shown and the entry of it selected; the detail pane's grid
	/// follows the directory.
	/// </summary>
	public class MasterViewController : MTNavigationController
	{
		private readonly DrawingsViewController controller;
		private readonly FoldersViewController folders;
		private readonly UIBarButtonItem menuButton;
		private VFSDirectory currentDirectory;
		private VFSFile currentFile;
		private int currentIndex = -1;
		private UIPopoverController popover;

		public MasterViewController (DrawingsViewController aController) : this (aController, new FoldersViewController (aController.DetailViewController, VFSManager.Instance.LocalFileStore.Root, new UIBarButtonItem [0]))
		{
		}

		private MasterViewController (DrawingsViewController aController, FoldersViewController aFolders) : base (aFolders)
		{
			controller = aController;
			folders = aFolders;
			currentDirectory = VFSManager.Instance.LocalFileStore.Root;
			aFolders.Title = currentDirectory.Name;
			menuButton = new UIBarButtonItem ("Menu", UIBarButtonItemStyle.Plain, (aSender, aArgs) => PopViewController (true));
		}

		public VFSDirectory CurrentDirectory {
			get { return currentDirectory; }
		}

		/// <summary>
		/// The index of the selected entry among the directory's children; -1 for none.
		/// </summary>
		public int CurrentIndex {
			get { return currentIndex; }
		}

		/// <summary>
		/// The selected entry of the directory, or null.
		/// </summary>
		public VFSFile SelectedFile {
			get {
				var vChildren = currentDirectory.Children;
				return (currentIndex >= 0 && currentIndex < vChildren.Count) ? vChildren [currentIndex] : null;
			}
		}

		/// <summary>
		/// The file shown in the detail pane or being opened.
		/// </summary>
		public VFSFile CurrentFile {
			get { return currentFile; }
			set { currentFile = value; }
		}

		/// <summary>
		/// Takes a screen shown over the folders back to them.
		/// </summary>
		public UIBarButtonItem MenuButton {
			get { return menuButton; }
		}

		/// <summary>
		/// Shows the directory, the folders here and its contents in the detail pane's grid, with
		/// the entry at aIndex selected. aUpdateAll reads the contents again; aShowDockAfter docks
		/// the pane afterwards.
		/// </summary>
		public void SelectDirectory (VFSDirectory aDirectory, int aIndex = -1, bool aShowDockAfter = false, bool aUpdateAll = false)
		{
			currentDirectory = aDirectory;
			currentIndex = aIndex;
			folders.Title = aDirectory.Name;
			folders.Directory = aDirectory;
			controller.ShowDirectory (aDirectory, aIndex, aUpdateAll);
			if (aShowDockAfter)
				SetDocked (true);
		}

		/// <summary>
		/// Shows the directory with the file selected.
		/// </summary>
		public void SelectDirectory (VFSDirectory aDirectory, VFSFile aFile)
		{
			SelectDirectory (aDirectory, aDirectory.IndexOf (aFile));
		}

		/// <summary>
		/// Selects the entry at aIndex of the directory shown.
		/// </summary>
		public void SelectedDirectory (VFSDirectory aDirectory, int aIndex)
		{
			currentDirectory = aDirectory;
			currentIndex = aIndex;
		}

		public void PopViewController (bool aAnimated)
		{
			PopViewControllerAnimated (aAnimated);
		}

		/// <summary>
		/// Shows the pane beside the detail (docked) or hides it.
		/// </summary>
		public void SetDocked (bool aDocked, bool aAnimated = true)
		{
			View.Hidden = !aDocked;
		}

		/// <summary>
		/// Shows a screen over the folders under the title, with the items at its left.
		/// </summary>
		public void ShowSubViewController (UIViewController aController, string aTitle, UIBarButtonItem[] aLeftItems, bool aAnimated, bool aHideBackButton)
		{
			aController.Title = aTitle;
			aController.NavigationItem.LeftBarButtonItems = aLeftItems;
			if (aLeftItems.Length > 0)
				aController.NavigationItem.LeftBarButtonItem = aLeftItems [0];
			PushViewController (aController, aAnimated);
		}

		/// <summary>
		/// Shows the controller in a popover at the button tapped; screens it opens are shown in
		/// the same popover.
		/// </summary>
		public Task PresentPopoverControllerAsync (object aSender, UIViewController aController)
		{
			DismissPopover ();
			UIPopoverController vPopover = popover = new UIPopoverController (new UINavigationController (aController));
			UIBarButtonItem vItem = aSender as UIBarButtonItem;
			if (vItem != null)
				vPopover.PresentFromBarButtonItem (vItem, UIPopoverArrowDirection.Any, true);
			else
				vPopover.PresentFromRect (View.Bounds, View, UIPopoverArrowDirection.Any, true);
			return Task.CompletedTask;
		}

		public void DismissPopover ()
		{
			if (popover != null)
				popover.Dismiss (true);
			popover = null;
		}

		/// <summary>
		/// Deletes the selected entry with its preview: asked first (a yes goes on as the
		/// browser's confirmed delete), or at once. True when an entry was deleted.
		/// </summary>
		public async Task<bool> DeleteSelectionAsync (bool aAskFirst)
		{
			VFSFile vFile = SelectedFile;
			if (vFile == null)
				return false;
			if (aAskFirst) {
				string vMessage = vFile.IsLink () ? "Are you sure you want to remove this shortcut?" : "Are you sure you want to completely delete this item and remove it from your device?";
				if (await UIAlertViewEx.Show (View, "Confirm Deletion", vMessage, "Yes", "No") == 0)
					controller.HandleDeleteConfirmed (this, EventArgs.Empty);
				return false;
			}

			vFile.DeletePreview ();
			VFSManager.Instance.Service.RecentDrawings.FileDeleted (vFile);
			return await currentDirectory.Remove (vFile);
		}
	}
}
