using System.IO;
using System.Threading.Tasks;
using Meltetix.Common.Cloud;
using Meltetix.Document;
using Meltetix.MonoTouch.Menus;
using MonoTouch.UIKit;
using IxdeRia.Core;
using GalviZo;
using Meltetix.TouchDraw.Browser.Views;
using Meltetix.TouchDraw.Browser.Actions;

namespace Meltetix.TouchDraw.Browser.Popovers
{
    /// <summary>
    /// Menu entry for sending to a cloud folder; it is enabled only while a target directory is
    /// set.
    /// </summary>
    public class SendToCloudEntry : MTCustomViewEntry, FolderWatcher
    {
        private readonly DrawingsViewController controller;
        private readonly ShareMoveMenu parent;
        private VFSDirectory targetDirectory;
        private UIBarButtonItem[] toolbarItems;

        /// <summary>
        /// The cell that names a new folder.
        /// </summary>
        private readonly UITableViewCell newFolderCell = new UITableViewCell(UITableViewCellStyle.Default, null);

        public SendToCloudEntry(DrawingsViewController aController, ShareMoveMenu aParent) : base("sendToCloud", "Send to Cloud")
        {
            controller = aController;
            parent = aParent;
            // The target is first the cloud store the folders are chosen from.
            targetDirectory = VFSAgent.Instance.CloudStorage.ReadRootDirectory();
            newFolderCell.TextLabel.Text = "New Folder";
            toolbarItems = new[] {
                new UIBarButtonItem("New Folder", UIBarButtonItemStyle.Bordered, HandleNewFolder),
                new UIBarButtonItem("Send", UIBarButtonItemStyle.Bordered, HandleSend)
            };
        }

        /// <summary>
        /// The folders of the cloud store to choose the target from, with the buttons that make a
        /// folder and send the drawing.
        /// </summary>
        public override UIViewController GetViewController(MTMenuViewController aParent, object aContext)
        {
            var vController = new StandardFolderViewController(VFSAgent.Instance.CloudStorage.ReadRootDirectory(), this);
            vController.SetButtons(toolbarItems[0], toolbarItems[1]);
            return vController;
        }

        public VFSDirectory TargetDirectory
        {
            set {targetDirectory = value;}
        }

        /// <summary>
        /// The cloud root itself, whose path equals CloudContext.URL, is never accepted as a
        /// target, and neither is a missing controller or directory.
        /// </summary>
        public StandardFolderViewController ActiveController
        {
            set {
                var bOk = (value != null);
                if (bOk) bOk = (value.CurrentDirectory != null);
                if (bOk) bOk = (value.CurrentDirectory.Path != CloudContext.URL);
                targetDirectory = bOk ? value.CurrentDirectory : null;
                controller.FileViewController = value;
                RefreshValues();
            }
        }

        public override bool Enabled {
            get {
                return targetDirectory != null;
            }
        }

        /// <summary>
        /// Choosing a directory makes it the target; choosing a plain file clears the target and
        /// disables the entry.
        /// </summary>
        public void FileSelected(VFSFile aFile)
        {
            if (aFile is VFSDirectory)
            {
                TargetDirectory = (VFSDirectory) aFile;
                RefreshValues();
            } else
            {
                TargetDirectory = null;
                RefreshValues();
            }
        }

        public void HandleNewFolder(object aSender, System.EventArgs aEventArgs)
        {
            controller.FileViewController.CreateNewDirectoryAndRefresh(newFolderCell, newFolderCell.TextLabel.Text);
        }

        /// <summary>
        /// Sends the drawing chosen in the browser to the target folder as it is stored; a name
        /// there already gets a number. async void: an exception thrown by the upload is not passed
        /// back to the event source.
        /// </summary>
        public async void HandleSend(object aSender, System.EventArgs aEventArgs)
        {
            var vFile = controller.TreeSelectedNode;
            var vTarget = targetDirectory;
            await Task.Run(() => vTarget.CreateChildFileFromFile(vFile, ConflictOption.CreateNewWithSuffix));
        }

        /// <summary>
        /// The Send button is enabled as the entry is.
        /// </summary>
        private void RefreshValues()
        {
            toolbarItems[1].Enabled = Enabled;
        }
    }
}
