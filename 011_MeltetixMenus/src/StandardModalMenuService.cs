/*
 * Default modal presenter: it wraps a MenuViewController for the section in a navigation
 * controller and presents it over the given controller. At most one menu is open at a time;
 * meanwhile Show does nothing and ShowAsync returns false. The Done button dismisses the menu,
 * clears the state and completes a pending ShowAsync task with true. ApplyStyles lets subclasses
 * style the bar and button before the menu is presented.
 */
using System;
using System.Threading.Tasks;

using MonoTouch.UIKit;

namespace Meltetix.Menus
{
    public class StandardModalMenuService : ModalMenuService
    {
        MenuViewController menuViewController;
        UINavigationController navigationController;
        TaskCompletionSource<bool> dismissed;

        public StandardModalMenuService()
        {
        }
        
        public void Show(Section section, UIViewController relativeToController,
                         object context = null,
                         UITableViewStyle style = UITableViewStyle.Grouped)
        {
            // Does nothing while a menu is open; the Done button resets the state through
            // HandleDismissed.
            if (menuViewController == null)
            {
                // Show always passes true, so its menus always have a Done button.
                Setup (section, context, style, true);
                relativeToController.PresentModalViewController (navigationController, true);
            }
        }

        /// <summary>
        /// Ends with true once the menu is dismissed, or at once with false while another menu is
        /// open.
        /// </summary>
        public Task<bool> ShowAsync(Section section, UIViewController relativeToController,
                                    object context = null,
                                    UITableViewStyle style = UITableViewStyle.Grouped,
                                    bool showDone = false)
        {
            if (menuViewController != null)
                return Task.FromResult (false);

            // A new completion source per call; HandleDismissed completes it.
            dismissed = new TaskCompletionSource<bool> ();
            // With showDone false the menu has no Done button, which is the only path in this
            // class to HandleDismissed.
            Setup (section, context, style, showDone);
            relativeToController.PresentModalViewController (navigationController, true);
            return dismissed.Task;
        }

        void Setup(Section section,
                   object context,
                   UITableViewStyle style,
                   bool showDone)
        {
            menuViewController = new MenuViewController(section, style);
            // The context is set after the constructor has attached the section, so the section
            // filters again with it.
            menuViewController.MenuContext = context;
            
            navigationController = new UINavigationController(menuViewController);

            var doneButton = new UIBarButtonItem(UIBarButtonSystemItem.Done, delegate
                                                   {
                                                       // Dismisses through the presenting controller, then
                                                       // resets this service's state.
                                                       navigationController.PresentingViewController.DismissModalViewControllerAnimated(true);
                                                       HandleDismissed (null, null);
                                                   });
            // Details is null in the base Element, so plain sections are titled by their name.
            menuViewController.NavigationItem.Title = section.Details ?? section.name;
            if (showDone)
                menuViewController.NavigationItem.RightBarButtonItem = doneButton;

            ApplyStyles(navigationController, menuViewController, doneButton);
            // Presented fires here, before presentation, and again from the controller's
            // ViewDidAppear.
            section.HandlePresented ();
        }

        protected virtual void ApplyStyles(UINavigationController navigationController, MenuViewController menuViewController, UIBarButtonItem doneButton)
        {
        }

        void HandleDismissed (object sender, EventArgs e)
        {
            // Detaches the section from the controller; the section keeps its own Controller link.
            if (menuViewController != null) menuViewController.Section = Section.Empty;
            menuViewController = null;
            navigationController = null;
            // Null means Show, not ShowAsync, opened this menu.
            if (dismissed != null)
                dismissed.TrySetResult (true);
            dismissed = null;
        }
    }
}
