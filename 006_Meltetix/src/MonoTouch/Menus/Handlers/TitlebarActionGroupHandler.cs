/*
 * Handler for title-bar action groups. Formatting a cell either marks the group as opening its own
 * view or runs the group's action at once and, on success, adds its icon and creates a bar button
 * that runs the action again when tapped. Static maps shared by all instances link entries,
 * buttons and controllers.
 */
namespace Meltetix.MonoTouch.Menus.Handlers {
	using global::MonoTouch.Foundation;
	using global::MonoTouch.UIKit;
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Meltetix.Menus;
	using Meltetix.MonoTouch.Views;
	using System.Threading.Tasks;
	using Meltetix.MonoTouch.Threading;

	public class TitlebarActionGroupHandler : MenuGroupHandler {
		/// <summary>
		/// Shared across all handler instances and all menus, so registrations outlive the
		/// controller that made them.
		/// </summary>
		private static readonly Dictionary<MenuEntry, UIBarButtonItem> entryToView = new Dictionary<MenuEntry, UIBarButtonItem>();
		private static readonly Dictionary<UIBarButtonItem, MenuEntry> viewToEntry = new Dictionary<UIBarButtonItem, MenuEntry>();
		private static readonly Dictionary<MenuEntry, MTMenuViewController> entryToController = new Dictionary<MenuEntry, MTMenuViewController>();

		public override string TypeHandled {
			get { return typeof(TitlebarActionGroup).FullName; }
		}

		public override void FormatCell(ContextProvider aContextProvider, UITableView aTableView, UITableViewCell aCell, MenuEntry aEntry) {
			var vGroup = (ContextualMenuGroup)aEntry;
			MTMenuViewController childController = null;
			MTMenuViewController vController = null;

			// Declared first so the handler can refer to itself when unsubscribing.
			EventHandler vOnTouchUpEvent = null;
			// After the action, the handler unhooks itself from the button registered for the
			// group, so later taps do nothing; on an error it is unhooked as well after a message
			// is shown.
			vOnTouchUpEvent = async (a, b) => {
				try {
					await vGroup.Action(aContextProvider);

					if (childController == null || !childController.Dynamic) {
						UIBarButtonItem vView;
						if (entryToView.TryGetValue(vGroup, out vView)) {
							vView.Clicked -= vOnTouchUpEvent;
						}

						// The controller registered for this entry, if any, is popped.
						if (entryToController.TryGetValue(vGroup, out vController)) {
							vController.NavigationController.PopViewControllerAnimated(true);
						}
					}
				} catch (Exception e) {
					new SlideOutMessageView(Meltetix.CommonUtils.Format("An unknown error Occurred.\nError: " + e.Message), 5).Show(MTFloatingWindow.SharedInstance);

					UIBarButtonItem vView;
					if (entryToView.TryGetValue(vGroup, out vView)) {
						vView.Clicked -= vOnTouchUpEvent;
					}
				}
			};

			// Groups whose view takes a fixed size only get a disclosure indicator here; their
			// action is not run.
			if (vGroup.IsViewControllerSized) {
				MainThread.Execute(() => aCell.Accessory = UITableViewCellAccessory.DisclosureIndicator);
			} else {
				// Otherwise the action is run on a pool thread while the cell is formatted, and
				// the result decides on the main thread between adding an icon and button or
				// showing a message.
				Task.Run(async () => {
					var vContextualMenuEntry = vGroup.IsActionAsync ? vGroup.GetAsyncAction(aContextProvider) : vGroup.GetAction(aContextProvider);
					var vResult = await vContextualMenuEntry();
					MainThread.Execute(() => {
					if (vResult) {
						UIImageView vImageView = new UIImageView(UIImage.FromFile(Path.Combine(Images.DefaultIconImage, vGroup.ImagePath)));
						aCell.Add(vImageView);

						// Falls back to a stock icon when the group image cannot be loaded; the
						// bar button made here is registered for the entry.
						UIBarButtonItem vView = new UIBarButtonItem(vImageView.Image ?? UIImage.FromFile(Path.Combine(Images.MissingIconImage, "Media_Playback_64.png")), UIBarButtonItemStyle.Plain, vOnTouchUpEvent);
						RegisterButton(vView, vGroup);
					} else {
						new SlideOutMessageView(Meltetix.CommonUtils.Format("Can't apply behavior because was empty selection or non-text selection."), 5).Show(MTFloatingWindow.SharedInstance);
					}
					});
				});
			}
		}

		/// <summary>
		/// A second button for the same entry replaces the first in the entry map, while the old
		/// button stays in the button map.
		/// </summary>
		public static void RegisterButton(UIBarButtonItem aButton, MenuEntry aEntry) {
			entryToView[aEntry] = aButton;
			viewToEntry[aButton] = aEntry;
		}

		/// <summary>
		/// A button that was never registered is ignored.
		/// </summary>
		public static void DeregisterButton(UIBarButtonItem aButton) {
			MenuEntry vEntry;
			if (viewToEntry.TryGetValue(aButton, out vEntry)) {
				viewToEntry.Remove(aButton);
				entryToView.Remove(vEntry);
			}
		}
	}
}
