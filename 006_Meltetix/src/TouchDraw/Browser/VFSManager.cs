using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using GalviZo;
using Meltetix.TouchDraw.Browser.Views;
using Meltetix.MonoTouch;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Browser
{
	/// <summary>
	/// The browser's front to the file system: the stores it shows (the drawings on this device,
	/// the recent and the starred ones) and the dialogs that ask for a name or a folder.
	/// </summary>
	public class VFSManager
	{
		public static readonly VFSManager Instance = new VFSManager ();

		private readonly TD1MTVirtualFileSystemService service = new TD1MTVirtualFileSystemService ();
		private readonly VFSStore localFileStore;
		private readonly VFSStore recentFileStore;
		private readonly VFSStore starredFileStore;

		private VFSManager ()
		{
			localFileStore = new VFSStore (service.DocumentsDirectory);
			recentFileStore = new VFSStore (service.RecentDocumentsDirectory);
			starredFileStore = new VFSStore (service.FavoriteDocumentsDirectory);
		}

		public TD1MTVirtualFileSystemService Service {
			get { return service; }
		}

		public VFSStore LocalFileStore {
			get { return localFileStore; }
		}

		public VFSStore RecentFileStore {
			get { return recentFileStore; }
		}

		public VFSStore StarredFileStore {
			get { return starredFileStore; }
		}

		/// <summary>
		/// Asks for the name of a new file like aFile in the directory and makes it there, empty; a
		/// name without an extension gets aFile's. Null when the user cancels or gives no name,
		/// or the name is taken.
		/// </summary>
		public async Task<VFSFile> AskforNewFileName (VFSFile aFile, VFSDirectory aDirectory)
		{
			string vName = await AskForText (GuiEngine.Strings ["NewName.alertTitle"], aFile.NameWithoutExtension + " copy");
			if (string.IsNullOrEmpty (vName))
				return null;
			if (!Path.HasExtension (vName))
				vName += aFile.Extension;
			return await aDirectory.CreateFileAsync (vName);
		}

		/// <summary>
		/// Shows the folders of this device's drawings to choose one from: Choose takes the
		/// folder shown, Cancel gives null.
		/// </summary>
		public Task<VFSDirectory> GetFolderDialogAsync (bool aShowFiles)
		{
			TaskCompletionSource<VFSDirectory> vChosen = new TaskCompletionSource<VFSDirectory> ();
			StandardFolderViewController vFolders = new StandardFolderViewController (localFileStore.Root, null) { ShowFiles = aShowFiles };
			UINavigationController vNavigation = new UINavigationController (vFolders);
			vFolders.SetButtons (new UIBarButtonItem ("Cancel", UIBarButtonItemStyle.Plain, (aSender, aArgs) => {
				vNavigation.DismissViewController (true, null);
				vChosen.TrySetResult (null);
			}), new UIBarButtonItem ("Choose", UIBarButtonItemStyle.Done, (aSender, aArgs) => {
				StandardFolderViewController vShown = (StandardFolderViewController)vNavigation.TopViewController;
				vNavigation.DismissViewController (true, null);
				vChosen.TrySetResult (vShown.CurrentDirectory);
			}));
			ScreenSize.TopMostController ().PresentViewController (vNavigation, true, null);
			return vChosen.Task;
		}

		/// <summary>
		/// An alert with a text field holding aText; the text when the user taps OK, else null.
		/// </summary>
		private static Task<string> AskForText (string aTitle, string aText)
		{
			TextAlertDelegate vDelegate = new TextAlertDelegate ();
			UIAlertView vAlert = new UIAlertView (aTitle, "\n\n", vDelegate, GuiEngine.Strings ["CreateFolder.cancelButton"], GuiEngine.Strings ["NewName.okButton"]);
			vAlert.AddSubview (new UITextField (new RectangleF (14f, 45f, 255f, 25f)) { Text = aText, BackgroundColor = UIColor.White });
			vAlert.Show ();
			return vDelegate.Text.Task;
		}

		private class TextAlertDelegate : UIAlertViewDelegate
		{
			public readonly TaskCompletionSource<string> Text = new TaskCompletionSource<string> ();

			public override void Dismissed (UIAlertView alertView, int buttonIndex)
			{
				Text.TrySetResult (buttonIndex == 1 ? ((UITextField)alertView.Subviews [0]).Text : null);
			}

			public override void Canceled (UIAlertView alertView)
			{
				Text.TrySetResult (null);
			}
		}
	}

	/// <summary>
	/// A tree of folders the browser shows, from its root.
	/// </summary>
	public class VFSStore
	{
		private readonly VFSDirectory root;

		public VFSStore (VFSDirectory aRoot)
		{
			root = aRoot;
		}

		public VFSDirectory Root {
			get { return root; }
		}

		/// <summary>
		/// The entry of the store at the path, or null.
		/// </summary>
		public VFSFile Find (string aPath)
		{
			return root.FindFile (aPath);
		}

		/// <summary>
		/// Tells the views of the directory that its contents changed.
		/// </summary>
		public void NotifyDirectoryChange (VFSDirectory aDirectory)
		{
			if (aDirectory.Parent != null)
				aDirectory.Parent.NotifyChildUpdated (aDirectory, false);
		}
	}
}
