using Meltetix.Menus;
using Meltetix.MonoTouch.Menus;
using Meltetix.TouchDraw.Browser.Actions;
using Meltetix.TouchDraw.Browser.Views;

namespace Meltetix.TouchDraw.Browser.Popovers
{
    /// <summary>
    /// What can be done with the drawing chosen in the browser: move or copy it to a folder, send
    /// it to a cloud folder, or print it.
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
            vEntries.AddEntry(new BrowserPrintEntry(aController));
            aMenu.AddEntry(vEntries);
        }
    }
}
