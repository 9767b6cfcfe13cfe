/*
 * Menu row that runs a plain delegate when tapped and then reports a fixed MenuAction, which
 * dismisses by default.
 */
using System;
using System.Threading.Tasks;

using MonoTouch.UIKit;

namespace Meltetix.Menus
{
    public class ActionElement : Element
    {
        readonly Action action;
        readonly MenuAction menuAction;

        public ActionElement (string id, Action action, MenuAction menuAction = MenuAction.ClearSelectionAndDismiss)
            : base(id)
        {
            this.action = action;
            this.menuAction = menuAction;
        }

        public override Task<MenuAction> HandleAsync ()
        {
            // The delegate runs synchronously, so the returned task is already complete when the
            // table source awaits it.
            action ();
            return Task.FromResult (menuAction);
        }
    }
}
