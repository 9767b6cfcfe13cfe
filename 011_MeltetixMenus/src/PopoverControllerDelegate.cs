using MonoTouch.UIKit;

namespace Meltetix.Menus
{
    /// <summary>
    /// Delegate of the menu popovers; the popover's default behaviour serves them.
    /// </summary>
    public class PopoverControllerDelegate : UIPopoverControllerDelegate
    {
    }
}
