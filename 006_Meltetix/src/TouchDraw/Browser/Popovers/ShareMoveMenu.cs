using Meltetix.Menus;
using Meltetix.MonoTouch.Menus;
using Meltetix.TouchDraw.Browser.Views;

namespace Meltetix.TouchDraw.Browser.Popovers
{
    /// <summary>
    /// What can be done with the drawing chosen in the browser: move or copy it to a folder, or
    /// send it to a cloud folder.
    /// </summary>
    public class ShareMoveMenu : MTMenuViewController
    {
        private readonly DrawingsViewController controller;

        public ShareMoveMenu(DrawingsViewController aController) : this(aController, new StandardMenuGroup("shareMove", "Share / Move"))
        {
        }

        private ShareMoveMenu(DrawingsViewController aController, StandardMenuGroup aMenu) : base(aMenu, null)
        {
            controller = aController;
            StandardMenuGroup vEntries = new StandardMenuGroup("shareMoveEntries");
            vEntries.AddEntry(new MoveOrCopyEntry(aController, this));
            vEntries.AddEntry(new SendToCloudEntry(aController, this));
            aMenu.AddEntry(vEntries);
        }
    }
}
