using MonoTouch.UIKit;

namespace Meltetix.Menus
{
	/// <summary>
	/// Static entry point for full-screen menus.
	/// </summary>
	public static class ModalMenu
	{
        static ModalMenuService service;

        /// <summary>
        /// Falls back to the popover service when it also implements ModalMenuService, and
        /// otherwise to the standard modal service.
        /// </summary>
        public static ModalMenuService RegisteredService
        {
            get { return service ?? PopoverMenu.RegisteredService as ModalMenuService ?? (service = new StandardModalMenuService ()); }
        }

        public static void Show(Section section, UIViewController relativeToController,
                                object context = null,
                                UITableViewStyle style = UITableViewStyle.Grouped)
        {
            RegisteredService.Show (section, relativeToController, context, style);
        }
    }
}
