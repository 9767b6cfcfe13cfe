/*
 * Default popover presenter that keeps at most one popover. Each show call first decides whether
 * to dismiss the current popover: it always does when revertToFirstSection is set, and otherwise
 * when the section or context differs, with contexts compared by reference. It builds a
 * MenuViewController inside a navigation controller only when no popover is left, caps the height
 * for grouped tables, presents from a bar button, a view's frame or a point, and raises the
 * section's Presented event. Dismissal, by the user or by EnsureDismissed, goes through
 * HandleDidDismiss, which clears all state so the next call builds everything again.
 */
using System;
using System.Drawing;

using MonoTouch.UIKit;

namespace Meltetix.Menus
{
    public class StandardPopoverMenuService : PopoverMenuService
    {
        MenuViewController menuViewController;
        UINavigationController navigationController;
        UIPopoverController popoverController;

        Section visibleSection;

        public StandardPopoverMenuService()
        {
        }

        public void Show(Section section, UIBarButtonItem relativeToButton,
                         object context = null,
                         UIPopoverArrowDirection arrowDirection = UIPopoverArrowDirection.Any,
                         UITableViewStyle style=UITableViewStyle.Grouped,
                         bool revertToFirstSection=false)
        {
            if (visibleSection != null)
            {
                if (revertToFirstSection)
                {
                    visibleSection = section;
                    EnsureDismissed();
                }
                else if (section != visibleSection || context != menuViewController.MenuContext)
                {
                    EnsureDismissed();
                }
            }

            // A popover still set here means the same section and context are already showing, so
            // the call does nothing.
            if (popoverController == null)
            {
                menuViewController = new MenuViewController(section, style);
                menuViewController.MenuContext = context;

                navigationController = new UINavigationController(menuViewController);

                visibleSection = section;

                menuViewController.NavigationItem.Title = section.Details ?? section.name;

                if (popoverController == null)
                    popoverController = new UIPopoverController(navigationController) {
                        Delegate = new PopoverControllerDelegate()
                    };

                // Lets the controller dismiss the popover when its section has nothing left to
                // select.
                menuViewController.Popover = popoverController;

                // Hooked on each new popover; HandleDidDismiss then clears the fields so the next
                // show starts fresh.
                popoverController.DidDismiss += HandleDidDismiss;

                var contentSize = popoverController.PopoverContentSize;
                // For grouped tables the height is capped at 44 plus 22 per visible row and never
                // raised. Example: 5 rows give a cap of 154, so a height of 400 becomes 154 while
                // 100 stays.
                if (contentSize.Height > 44 + 22 * section.Count &&
                   style == UITableViewStyle.Grouped)
                    contentSize.Height = 44 + 22 * section.Count;
                popoverController.PopoverContentSize = contentSize;

                // Any uses the overload that takes no arrow direction.
                if (arrowDirection == UIPopoverArrowDirection.Any)
                    popoverController.PresentFromBarButtonItem (relativeToButton, true);
                else
                    popoverController.PresentFromBarButtonItem (relativeToButton, arrowDirection, true);

                // Styles are applied after presentation.
                ApplyStyles(navigationController, popoverController);
                visibleSection.HandlePresented ();
            }
        }

        public void Show(Section section, UIView relativeToView,
                         object context=null,
                         UIPopoverArrowDirection arrowDirection=UIPopoverArrowDirection.Any,
                         UITableViewStyle style=UITableViewStyle.Grouped,
                         bool revertToFirstSection=false)
        {
            if (visibleSection != null)
            {
                // Reverting always dismisses; otherwise only a different section or context does.
                if (revertToFirstSection)
                {
                    visibleSection = section;
                    EnsureDismissed();
                }
                else if (section != visibleSection || context != menuViewController.MenuContext)
                {
                    EnsureDismissed();
                }
            }
            
            if (popoverController == null)
            {
                menuViewController = new MenuViewController(section, style);
                menuViewController.MenuContext = context;

                navigationController = new UINavigationController(menuViewController);

                visibleSection = section;
                
                menuViewController.NavigationItem.Title = section.Details ?? section.name;
                
                if (popoverController == null)
                    popoverController = new UIPopoverController(navigationController) {Delegate = new PopoverControllerDelegate() };

                menuViewController.Popover = popoverController;
                
                popoverController.DidDismiss += HandleDidDismiss;
                
                var contentSize = popoverController.PopoverContentSize;
                if (contentSize.Height > 44 + 22 * section.Count && style == UITableViewStyle.Grouped)
                    contentSize.Height = 44 + 22 * section.Count;
                popoverController.PopoverContentSize = contentSize;
                
                // The frame is in the superview's coordinates, so the superview is the view the
                // popover is anchored in.
                if (arrowDirection == UIPopoverArrowDirection.Any)
                    popoverController.PresentFromRect(relativeToView.Frame, relativeToView.Superview, true);
                else
                    popoverController.PresentFromRect(relativeToView.Frame, relativeToView.Superview, arrowDirection, true);

                ApplyStyles(navigationController, popoverController);
                visibleSection.HandlePresented ();
            }   
        }
        
        public void ShowAt(Section section, UIView relativeToView, PointF point,
                           object context=null,
                           UIPopoverArrowDirection arrowDirection=UIPopoverArrowDirection.Any,
                           UITableViewStyle style=UITableViewStyle.Grouped,
                           bool revertToFirstSection=false)
        {
            if (visibleSection != null)
            {
                if (revertToFirstSection)
                {
                    visibleSection = section;
                    EnsureDismissed();
                }
                else if (section != visibleSection || context != menuViewController.MenuContext)
                {
                    EnsureDismissed();
                }
            }

            if (popoverController == null)
            {
                menuViewController = new MenuViewController(section, style);
                menuViewController.MenuContext = context;
                
                navigationController = new UINavigationController(menuViewController);

                visibleSection = section;
                
                menuViewController.NavigationItem.Title = section.Details ?? section.name;
                
                if (popoverController == null)
                    popoverController = new UIPopoverController(navigationController) { Delegate = new PopoverControllerDelegate() };

                menuViewController.Popover = popoverController;
                
                popoverController.DidDismiss += HandleDidDismiss;
                
                var contentSize = popoverController.PopoverContentSize;
                if (contentSize.Height > 44 + 22 * section.Count && style == UITableViewStyle.Grouped)
                    contentSize.Height = 44 + 22 * section.Count;
                popoverController.PopoverContentSize = contentSize;

                // Keeps the view's frame size but moves the origin to point, read in the view's
                // own coordinates.
                var rect = relativeToView.Frame;
                var width = rect.Width;
                var height = rect.Height;
                rect.X = point.X;
                rect.Y = point.Y;
                // Only a square anchor larger than 1 point is reshaped: its width is trimmed to
                // end at the popover width, and its height becomes one 43.5-point row per element
                // plus one. Example: X 250, width 100, popover width 320 and 4 elements give width
                // 70 and height 217.5.
                if (width == height && width > 1)
                {
                    if ((rect.X + rect.Width) > popoverController.PopoverContentSize.Width)
                        rect.Width = popoverController.PopoverContentSize.Width - rect.X;
                    rect.Height = (section.Count + 1) * (44 - 0.5f);
                }
                
                if (arrowDirection == UIPopoverArrowDirection.Any)
                    popoverController.PresentFromRect(rect, relativeToView, true);
                else
                    popoverController.PresentFromRect(rect, relativeToView, arrowDirection, true);
                
                ApplyStyles(navigationController, popoverController);
                visibleSection.HandlePresented ();
            }
        }

        public void EnsureDismissed()
        {
            // Does nothing when no popover exists or it is already hidden.
            if (popoverController != null && popoverController.PopoverVisible)
            {
                    popoverController.Dismiss(false);
                    // UIKit does not raise DidDismiss for a dismissal made in code, so the state
                    // is reset here directly.
                    HandleDidDismiss(null, null);
            }
        }

        /// <summary>
        /// Subclass hook called after each presentation; the base does nothing.
        /// </summary>
        public virtual void ApplyStyles(UINavigationController navigationController, UIPopoverController popoverController)
        {
        }

        void HandleDidDismiss(object sender, EventArgs e)
        {
            // Detaches the section from the controller before the references are dropped.
            if (menuViewController != null) menuViewController.Section = Section.Empty;
            menuViewController = null;
            popoverController = null;
            navigationController = null;
            visibleSection = null;
        }
    }
}
