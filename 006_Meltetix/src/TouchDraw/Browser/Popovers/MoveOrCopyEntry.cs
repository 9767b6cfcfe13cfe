using Meltetix.Document;
using Meltetix.MonoTouch.Menus;
using MonoTouch.UIKit;
using GalviZo;
using Meltetix.TouchDraw.Browser.Views;

namespace Meltetix.TouchDraw.Browser.Popovers
{
    /// <summary>
    /// Moves or copies the drawing chosen in the browser to a folder of this device, chosen in a
    /// folder view: the folder shown, or the one last tapped. A name taken there gets a number.
    /// </summary>
    public class MoveOrCopyEntry : MTCustomViewEntry, FolderWatcher
    {
        private readonly DrawingsViewController controller;
        private readonly ShareMoveMenu parent;
        private VFSDirectory targetDirectory;

        public MoveOrCopyEntry(DrawingsViewController aController, ShareMoveMenu aParent) : base("moveOrCopy", "Move or Copy")
        {
            controller = aController;
            parent = aParent;
        }

        /// <summary>
        /// The entry is always enabled, whatever the selection.
        /// </summary>
        public override bool Enabled {get {return true;}}

        public override UIViewController GetViewController(MTMenuViewController aParent, object aContext)
        {
            StandardFolderViewController vController = new StandardFolderViewController(VFSManager.Instance.LocalFileStore.Root, this);
            vController.SetButtons(new UIBarButtonItem("Move", UIBarButtonItemStyle.Bordered, (aSender, aArgs) => HandleMoveOrCopy(true)),
                                   new UIBarButtonItem("Copy", UIBarButtonItemStyle.Bordered, (aSender, aArgs) => HandleMoveOrCopy(false)));
            controller.FileViewController = vController;
            return vController;
        }

        public StandardFolderViewController ActiveController
        {
            set { targetDirectory = value == null ? null : value.CurrentDirectory; }
        }

        public void FileSelected(VFSFile aFile)
        {
            if (aFile is VFSDirectory)
                targetDirectory = (VFSDirectory) aFile;
        }

        /// <summary>
        /// A move deletes the drawing where it was once the copy is made.
        /// </summary>
        private async void HandleMoveOrCopy(bool aMove)
        {
            VFSFile vFile = controller.TreeSelectedNode;
            VFSDirectory vTarget = targetDirectory;
            if (vFile == null || vFile.IsDirectory || vTarget == null || (aMove && vTarget == vFile.Parent))
                return;
            VFSFile vCopy = vTarget.CreateChildFileFromFile(vFile, ConflictOption.CreateNewWithSuffix);
            if (aMove && vCopy != null)
            {
                vFile.DeletePreview();
                await vFile.DeleteAsync();
            }
            controller.MasterViewController.DismissPopover();
        }
    }
}
