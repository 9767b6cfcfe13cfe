using System;

using MonoTouch.UIKit;

namespace Meltetix.Menus
{
    /// <summary>
    /// Presents a menu full screen with a Done button; only one can be open at a time.
    /// </summary>
    public class StandardModalMenuService : ModalMenuService
    {
        MenuViewController menuViewController;
        UINavigationController navigationController;

        public StandardModalMenuService()
        {
        }
        
        public void Show(Section section, UIViewController relativeToController,
                         object context = null,
                         UITableViewStyle style = UITableViewStyle.Grouped)
        {
            // Does nothing while a menu is open; the state is only reset through HandleDismissed.
            if (menuViewController == null)
            {
                Setup (section, context, style);
                relativeToController.PresentModalViewController (navigationController, true);
            }
        }

        void Setup(Section section,
                   object context = null,
                   UITableViewStyle style = UITableViewStyle.Grouped)
        {
            menuViewController = new MenuViewController(section, style);
            menuViewController.MenuContext = context;
            
            navigationController = new UINavigationController(menuViewController);

            var cancelButton = new UIBarButtonItem(UIBarButtonSystemItem.Done, delegate
                                                   {
                                                       // Dismisses through the presenter because the
                                                       // navigation controller was presented modally.
                                                       navigationController.PresentingViewController.DismissModalViewControllerAnimated(true);
                                                   });
            menuViewController.NavigationItem.Title = section.Details ?? section.name;
            menuViewController.NavigationItem.RightBarButtonItem = cancelButton;

            ApplyStyles(navigationController, menuViewController, cancelButton);
            // Raised before the presentation begins.
            section.HandlePresented ();
        }

        protected virtual void ApplyStyles(UINavigationController navigationController, MenuViewController menuViewController, UIBarButtonItem cancelButton)
        {
        }

        void HandleDismissed (object e, EventArgs s)
        {
            if (menuViewController != null) menuViewController.Section = Section.Empty;
            menuViewController = null;
            navigationController = null;
        }
    }
}
