/*
 * Static entry point for popover menus: every call forwards to one registered PopoverMenuService,
 * so an app can replace the presentation by setting RegisteredService before showing a menu. The
 * overloads anchor the popover to a view's frame, a bar button item or a point inside a view, and
 * EnsureDismissed closes whatever the service has open. ModalMenu also reads RegisteredService and
 * uses it for modal menus when it implements ModalMenuService.
 */
using MonoTouch.UIKit;

namespace Meltetix.Menus
{
	public static class PopoverMenu
	{
        static PopoverMenuService service;

        /// <summary>
        /// The service every Show goes to: the standard one until another is registered.
        /// </summary>
        public static PopoverMenuService RegisteredService
        {
            // Setting null makes the next read create a new standard service.
            get { return service ?? (service = new StandardPopoverMenuService ()); }
            set { service = value; }
        }
                
        public static void Show(Section section, UIView relativeToView,
                                object context=null,
                                UIPopoverArrowDirection arrowDirection=UIPopoverArrowDirection.Any,
                                UITableViewStyle style=UITableViewStyle.Grouped,
                                bool revertToFirstSection=false)
        {
            // Every argument is passed explicitly, so the service's own defaults never apply on
            // this path.
            RegisteredService.Show(section, relativeToView, context, arrowDirection, style, revertToFirstSection);
        }

        public static void Show(Section section, UIBarButtonItem relativeToButton,
                                object context=null,
                                UIPopoverArrowDirection arrowDirection=UIPopoverArrowDirection.Any,
                                UITableViewStyle style=UITableViewStyle.Grouped,
                                bool revertToFirstSection=false)
        {
            RegisteredService.Show(section, relativeToButton, context, arrowDirection, style, revertToFirstSection);
        }

        public static void ShowAt(Section section, UIView relativeToView, System.Drawing.PointF point,
                                  object context=null,
                                  UIPopoverArrowDirection arrowDirection=UIPopoverArrowDirection.Any,
                                  UITableViewStyle style=UITableViewStyle.Grouped,
                                  bool revertToFirstSection=false)
        {
            RegisteredService.ShowAt(section, relativeToView, point, context, arrowDirection, style, revertToFirstSection);
        }

        public static void EnsureDismissed()
        {
            // Creates the standard service first if none has been made or set.
            RegisteredService.EnsureDismissed ();
        }
	}
}
