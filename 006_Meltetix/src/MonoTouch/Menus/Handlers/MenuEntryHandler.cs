/*
 * Base cell handler for menu entries, chosen by the full type name it reports. Subclasses override
 * formatting of cells and navigation items; the base also runs an entry's action off the main
 * thread and reports failures to the user.
 */
namespace Meltetix.MonoTouch.Menus.Handlers {
	using global::MonoTouch.Foundation;
	using global::MonoTouch.UIKit;
	using System;
	using Meltetix.Menus;
	using Meltetix.MonoTouch.Threading;
	using Meltetix.MonoTouch.Views;
	using System.Threading.Tasks;

	public class MenuEntryHandler {
		/// <summary>
		/// Shared by every handler; a change affects all cells formatted afterwards.
		/// </summary>
		public static UIFont defaultFont = UIFont.SystemFontOfSize(18);
		public static UIColor defaultColor = UIColor.White;

		public virtual string TypeHandled {
			// The base handler's key is the MenuEntry type's full name.
			get { return typeof(MenuEntry).FullName; }
		}

		/// <summary>
		/// Runs the entry's callback on a pool thread and drops its result; an exception is logged
		/// and shown as a slide-out message with the value 15 on the shared floating window, and is
		/// not rethrown.
		/// </summary>
		public async void ExecuteActionInBackground(MenuEntry aEntry) {
			using (NSObject.CreateAutoreleasePool()) {
				try {
					await Task.Run(aEntry.Action);
				} catch (Exception e) {
					LogManager.EWLogging.warning("Unable to perform background action: " + e);
					MainThread.Execute(() => {
												 new SlideOutMessageView(CommonUtils.Format("An unknown error Occurred.\nError: " + e.Message), 15).Show(MTFloatingWindow.SharedInstance);
											 });
				}
			}
		}

		/// <summary>
		/// Does nothing by default.
		/// </summary>
		public virtual void FormatNavigationItem(UINavigationItem aItem, MenuGroup aGroup) {}

		/// <summary>
		/// The group's name becomes the navigation item's title.
		/// </summary>
		protected void FormatNavigationItemTitle(UINavigationItem aItem, MenuGroup aGroup) {
			aItem.Title = aGroup.Name;
		}

		/// <summary>
		/// Does nothing by default, leaving the cell as the data source made it.
		/// </summary>
		public virtual void FormatCell(ContextProvider aContextProvider, UITableView aTableView, UITableViewCell aCell, MenuEntry aEntry) {}
	}
}
