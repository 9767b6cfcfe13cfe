/*
 * Cell handler for menu groups. It formats a group's cell according to whether its action runs in
 * the background, titles the navigation item with the group's name, and can run a group's action
 * on another thread, then close the menu or report the failure.
 */
namespace Meltetix.MonoTouch.Menus.Handlers {
	using global::MonoTouch.Foundation;
	using global::MonoTouch.UIKit;
	using System;
	using Meltetix.Menus;
	using Meltetix.MonoTouch.Threading;
	using Meltetix.MonoTouch.Views;
	using System.Threading.Tasks;

	public class MenuGroupHandler : MenuEntryHandler {
		public override string TypeHandled {
			get { return typeof(MenuGroup).FullName; }
		}

		/// <summary>
		/// Turns off the controller's close-on-action before running, since on success this method
		/// pops the view itself.
		/// </summary>
		public void ExecuteActionInBackground(ContextProvider aContextProvider, MTMenuViewController aController, MenuEntry aEntry) {
			Thread.Start(async delegate {
				using (NSObject.CreateAutoreleasePool()) {
					aController.CloseOnAction = false;
					try {
						// A contextual group runs its action, and its follow-up only when the
						// action reports that it ran; any other entry just runs its callback.
						ContextualMenuGroup vGroup = aEntry as ContextualMenuGroup;
						if (vGroup != null) {
							await Task.Run(async () => {
								var vResult = await vGroup.Action(aContextProvider);
								if (vResult)
									await vGroup.ContextualHandledAction(aContextProvider);
							});
						} else {
							await Task.Run(aEntry.Action);
						}

						// On success the floating window is cleared and the view popped from the
						// controller's navigation controller or, lacking one, from the floating
						// window.
						MainThread.Execute(() => {
							MTFloatingWindow vFw = MTFloatingWindow.SharedInstance;
							vFw.Clear();
							if (aController != null) (aController.NavigationController ?? vFw).PopViewControllerAnimated(true);
						});
					} catch (Exception vE) {
						// On failure the message is shown over the controller's view and the menu
						// is resized.
						LogManager.EWLogging.warning("Unable to perform background action: " + vE);
						MainThread.Execute(() => {
							new SlideOutMessageView(CommonUtils.Format("An unknown error Occurred.\nError: " + vE.Message), 15).Show(aController.View);
							aController.ResizeCallback();
						});
					}
				}
			});
		}

		public override void FormatCell(ContextProvider aContextProvider, UITableView aTableView, UITableViewCell aCell, MenuEntry aEntry) {
			MenuGroup vGroup = (MenuGroup) aEntry;
			// Only the exact string "true" marks a background group; such a cell is greyed and not
			// interactive, with accessibility moved from the cell to its label.
			if (vGroup.GetHint(MTMenuHints.ACTION_IN_BACKGROUND) != MTMenuHints.TRUE) {
				aCell.TextLabel.Font = defaultFont;
				aCell.UserInteractionEnabled = true;
				aCell.IsAccessibilityElement = true;
				aCell.TextLabel.IsAccessibilityElement = false;
			} else {
				aCell.TextLabel.TextColor = UIColor.LightGray;
				aCell.UserInteractionEnabled = false;
				aCell.IsAccessibilityElement = false;
				aCell.TextLabel.IsAccessibilityElement = true;
			}
		}

		public override void FormatNavigationItem(UINavigationItem aItem, MenuGroup aGroup) {
			FormatNavigationItemTitle(aItem, aGroup);
		}
	}
}
