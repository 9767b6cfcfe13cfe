using Meltetix.Actions;
using Meltetix.TouchDraw.Editor;
using GalviZo;
using MonoTouch.UIKit;
using MonoTouch.Foundation;
using MonoTouch.CoreGraphics;
using Meltetix.Cloud.FS;

namespace Meltetix.TouchDraw.Actions.Startup {
	/// <summary>
	/// Startup action that adds the Google Drive root to the main window's cloud drives.
	/// </summary>
	public class InitializeCloudProviders : ContextualAction, ContextSensitive {

		#region ContextContextSensitive implementation

		public void Invoke(object context) {
			VFSDisk googleDrive = new GoogleDriveCloudDisk();
			VFSDirectory rootDirectory = googleDrive.ReadRootDirectory();
			MainWindowController controller = (MainWindowController) context;
			// The display name is the key, so running this twice with the same key may fail on a
			// duplicate.
			controller.CloudDrives.Add("Google Drive", rootDirectory);
		}
		#endregion
	}
}
