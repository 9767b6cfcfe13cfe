using Meltetix.MonoTouch.Menus;
using Meltetix.TouchDraw.Browser.Views;

namespace Meltetix.TouchDraw.Browser.Popovers
{
    public class ShareMoveMenu : MTMenuViewController
    {
        private readonly DrawingsViewController controller;
    }
}
