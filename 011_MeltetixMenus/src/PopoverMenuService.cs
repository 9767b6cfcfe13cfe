/*
 * Contract the popover facade forwards to: show a section anchored to a view, to a point inside a
 * view or to a bar button item, and dismiss it. The context becomes the menu's context filter. In
 * the standard service, revertToFirstSection dismisses the current popover even when the same
 * section is showing.
 */
using System.Drawing;

using MonoTouch.UIKit;

namespace Meltetix.Menus
{
    public interface PopoverMenuService
    {
        void Show(Section section, UIView relativeToView,
                  object context = null,
				  UIPopoverArrowDirection arrowDirection = UIPopoverArrowDirection.Any,
                  UITableViewStyle style = UITableViewStyle.Grouped,
                  bool revertToFirstSection = false);

        void ShowAt(Section section, UIView relativeToView, PointF point,
                    object context = null,
                    UIPopoverArrowDirection arrowDirection = UIPopoverArrowDirection.Any,
                    UITableViewStyle style = UITableViewStyle.Grouped,
                    bool revertToFirstSection = false);

        void Show(Section section, UIBarButtonItem relativeToButton,
                  object context = null,
                  UIPopoverArrowDirection arrowDirection = UIPopoverArrowDirection.Any,
                  UITableViewStyle style = UITableViewStyle.Grouped,
                  bool revertToFirstSection = false);

        /// <summary>
        /// The standard service does nothing here when no popover is visible.
        /// </summary>
        void EnsureDismissed();
    }
}
