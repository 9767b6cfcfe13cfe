using System.IO;
using Meltetix.Core;
using Meltetix.MonoTouch.Controls;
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
                RefreshValues();
            }
        }

        public override bool Enabled {
            get {
                var bOk = targetDirectory != null;
                return bOk;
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
                RefreshMenu();
            } else
            {
                TargetDirectory = null;
                RefreshValues();
            }
        }

        public void HandleNewFolder(object aSender, System.EventArgs aEventArgs)
        {
            var vController = controller.FileViewController;
            vController.CreateNewDirectoryAndRefresh(mCell, mCell.TextLabel.Text);
        }

        /// <summary>
        /// async void: an exception thrown by the export is not passed back to the event source.
        /// </summary>
        public async void HandleSend(object aSender, System.EventArgs aEventArgs)
        {
            var action = new ExportAction(parent.mParentEntry.mCell);
            await action.InvokeAsync(controller);
        }
    }
}
