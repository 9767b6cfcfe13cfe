/*
 * Table-based controller that shows a menu group and acts on taps: custom entries push their own
 * controller, subgroups push a child menu, and other entries run their action, after which the
 * menu may go back to the parent group, pop, or close its popover. Cells are formatted by handlers
 * from a static registry keyed by entry type name. The controller can also follow the keyboard and
 * resize itself while its content height keeps changing.
 */
namespace Meltetix.MonoTouch.Menus {
	using global::MonoTouch.Foundation;
	using global::MonoTouch.UIKit;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq.Expressions;
	using System.Threading.Tasks;
	using Meltetix.Menus;
	using Meltetix.MonoTouch.Graphics;
	using Meltetix.MonoTouch.Menus.Elements;
	using Meltetix.MonoTouch.Menus.Handlers;
	using Meltetix.MonoTouch.Threading;
	using Meltetix.MonoTouch.Views;

	public partial class MTMenuViewController : UIViewController, PopoverAware {
		/// <summary>
		/// Shared by all menu controllers; keyed by the full type name a handler reports.
		/// </summary>
		private static readonly Dictionary<string, MenuEntryHandler> handlers = new Dictionary<string, MenuEntryHandler>();
		private static bool standardHandlersRegistered = false;

		private readonly UIViewController parentController;
		/// <summary>
		/// Decides whether AfterAction moves to the parent group and closes the menu.
		/// </summary>
		private bool closeOnAction;
		private ContextProvider contextProvider;
		/// <summary>
		/// When true, cell formatting schedules a layout update and floating-window resize.
		/// </summary>
		private bool dynamic = false;
		/// <summary>
		/// Group shown; AfterAction may replace it with a parent group.
		/// </summary>
		private MenuGroup menuGroup;
		private NSObject keyboardShowObserver;
		private NSObject keyboardHideObserver;
		private float popoverWidth;
		/// <summary>
		/// Created on the first resize that needs it and reused afterwards.
		/// </summary>
		private MTTimer resizeTimer;
		/// <summary>
		/// Enables keyboard observers for menus without an owner, and the resize loop.
		/// </summary>
		private bool sizeable;
		private bool syntheticSeparator;
		/// <summary>
		/// Stored by ChildController; nothing in this class reads it.
		/// </summary>
		private MTMenuViewController viewController;

		private UIPopoverController popoverController;

		/// <summary>
		/// Height of a toolbar; popovers are five of them wide.
		/// </summary>
		private const float ToolbarHeight = 44;

		private MTMenuView tableView;

		public MTMenuViewController(MenuGroup aGroup, ContextProvider aContextProvider) {
			popoverWidth = ToolbarHeight * 5;
			contextProvider = aContextProvider;
			menuGroup = aGroup;
			RegisterHandler();
			// Closes after an action only when the group's hint is exactly "true".
			closeOnAction = aGroup.GetHint(MTMenuHints.CLOSE_ON_ACTION) == MTMenuHints.TRUE;
		}

		public MTMenuViewController(UIViewController aParentController, MenuGroup aGroup, ContextProvider aContextProvider) {
			popoverWidth = ToolbarHeight * 5;
			contextProvider = aContextProvider;
			menuGroup = aGroup;
			parentController = aParentController;
			// A menu with a parent controller closes after an action.
			closeOnAction = aParentController != null;
			RegisterHandler();
		}

		/// <summary>
		/// Child menus made on row selection; the context provider is set afterwards through the
		/// property.
		/// </summary>
		internal MTMenuViewController(MTMenuViewController aParentController, MenuGroup aGroup) {
			popoverWidth = ToolbarHeight * 5;
			menuGroup = aGroup;
			parentController = aParentController;
			RegisterHandler();
		}

		public bool Sizeable {
			set { sizeable = value; }
		}

		public bool SyntheticSeparator {
			set { syntheticSeparator = value; }
		}

		public MTMenuViewController ChildController {
			set { viewController = value; }
		}

		public float PopoverWidth {
			set { popoverWidth = value; }
		}

		public ContextProvider ContextProvider {
			set { contextProvider = value; }
		}

		public bool CloseOnAction {
			set { closeOnAction = value; }
		}

		public bool Dynamic {
			get { return dynamic; }
			set { dynamic = value; }
		}

		/// <summary>
		///  Returns the parent controller of this menu, if any.
		/// </summary>
		public UIViewController ParentController {
			get { return parentController; }
		}

		/// <summary>
		/// The group shown; the table's data source shows it from the next reload.
		/// </summary>
		public MenuGroup MenuGroup {
			// The data source exists only after LoadView; before that only the field changes.
			set {
				menuGroup = value;
				MTMenuDataSource vDataSource = tableView == null ? null : tableView.DataSource as MTMenuDataSource;
				if (vDataSource != null) {
					vDataSource.MenuGroup = value;
					vDataSource.Reset();
				}
			}
		}

		public UIPopoverController PopoverController {
			set { popoverController = value; }
		}

		/// <summary>
		/// The table of entries, once the view is loaded.
		/// </summary>
		public UITableView TableView {
			get { return tableView; }
		}

		private string NavigationTitle {
			set { NavigationItem.Title = value; }
		}

		/// <summary>
		/// A sized layout shows its rows at a fixed size, so the table does not scroll.
		/// </summary>
		private void SetNavigationLayout(bool aSized) {
			// Before the view loads there is no table, so the call does nothing.
			if (tableView != null) tableView.ScrollEnabled = !aSized;
		}

		public override void LoadView() {
			tableView = new MTMenuView(UIScreen.MainScreen.Bounds, UITableViewStyle.Grouped);
			InitializeCommon(tableView);
			View = tableView;
		}

		/// <summary>
		/// A custom view entry shows its own controller, a group its entries; any other entry runs
		/// its action, after which the menu goes on as AfterAction says.
		/// </summary>
		internal async void HandleRowSelected(UITableView aTableView, NSIndexPath aIndexPath) {
			// Disabled entries are deselected and otherwise ignored.
			MenuEntry vEntry = ((MTMenuDataSource) aTableView.DataSource).EntryAt(aIndexPath);
			aTableView.DeselectRow(aIndexPath, true);
			if (!vEntry.Enabled) return;
			MTCustomViewEntry vCustomViewEntry = vEntry as MTCustomViewEntry;
			ContextualMenuGroup vContextualGroup = vEntry as ContextualMenuGroup;
			// A custom view entry pushes its controller and skips AfterAction.
			if (vCustomViewEntry != null) {
				NavigationController.PushViewController(vCustomViewEntry.GetViewController(this, contextProvider), true);
				return;
			}
			if (vContextualGroup != null) {
				// A contextual group runs its action and then goes through AfterAction, even when
				// the action reports it did not run.
				await vContextualGroup.Action(contextProvider);
			} else if (vEntry is MenuGroup) {
				// A plain subgroup opens as a child menu sharing this context provider;
				// AfterAction is skipped.
				NavigationController.PushViewController(new MTMenuViewController(this, (MenuGroup) vEntry) { ContextProvider = contextProvider }, true);
				return;
			} else {
				vEntry.Action();
			}
			AfterAction(vEntry);
		}

		public void RegisterHandler() {
			// The three standard handlers are added once per process; other handlers are
			// registered through the static overload.
			if (!standardHandlersRegistered) {
				RegisterHandler(new TitlebarActionGroupHandler());
				RegisterHandler(new EditTextHandler());
				RegisterHandler(new EditStringHandler());
				standardHandlersRegistered = true;
			}
		}

		public override void ViewDidLoad() {}

		public virtual void InitializeCommon(MTMenuView aView) {
			aView.DataSource = new MTMenuDataSource(menuGroup, this);
			aView.Delegate = new MTMenuTableDelegate(this);
			aView.SyntheticSeparator = syntheticSeparator;
			// Only child menus get the menu surface colour.
			if (ParentController != null) aView.BackgroundColor = ResourceCache.MenuSurfaceColor;
		}

		/// <summary>
		/// A menu owned by a custom view entry that is not a group, and that is not a text element
		/// responding on keyboard hide, returns to the owner's parent group in place and reloads.
		/// Otherwise, when closing on action, the menu moves to its parent group and pops, or
		/// dismisses its popover if it has no navigation controller.
		/// </summary>
		private void AfterAction(MenuEntry aEntry) {
			if (menuGroup != null && menuGroup.Owner != null) {
				MTCustomViewEntry vCustomViewEntry = menuGroup.Owner as MTCustomViewEntry;
				if (vCustomViewEntry != null) {
					EditTextElement vTextElement = menuGroup.Owner as EditTextElement;
					if (vTextElement == null || vTextElement.autoResponderRespondOnKeyboardHide == false) {
						if (!vCustomViewEntry.Group) {
							MenuGroup = vCustomViewEntry.Parent;
							if (TableView != null) TableView.ReloadData();
							return;
						}
					}
				}
			}

			if (closeOnAction) {
				// The parent is taken before closing; a group without a parent leaves the field
				// null.
				menuGroup = menuGroup.Parent;
				if (NavigationController != null) {
					NavigationController.PopViewControllerAnimated(true);
				} else if (popoverController != null) {
					MainThread.Execute(() => {
						// The entry is checked again on the dispatch; KeyboardDidHide passes none.
						if (aEntry == null || aEntry.Enabled) popoverController.Dismiss(true);
					});
				}
			}
		}

		/// <summary>
		/// Looks up the exact runtime type name, so an entry whose type has no registered handler
		/// keeps the cell the data source made.
		/// </summary>
		public virtual void FormatCell(UITableView aTableView, UITableViewCell aCell, MenuEntry aEntry) {
			MenuEntryHandler vHandler;
			handlers.TryGetValue(aEntry.GetType().FullName, out vHandler);
			if (vHandler != null) {
				vHandler.FormatCell(contextProvider, aTableView, aCell, aEntry);
				// A dynamic menu asks for a layout update after each formatted cell, except when
				// the shown group is exactly a title-bar action group.
				if (dynamic && menuGroup.GetType() != typeof(TitlebarActionGroup)) {
					MainThread.Execute(HandleDynamic);
				}
			}
		}

		public override void ViewWillAppear(bool animated) {
			using (NSObject.CreateAutoreleasePool()) {
				// Keyboard observers are added only for ownerless, sizeable menus; owned menus
				// take their title from a custom view owner instead.
				if (menuGroup.Owner == null) {
					if (sizeable) {
						keyboardShowObserver = UIKeyboard.Notifications.ObserveDidShow(KeyboardDidShow);
						keyboardHideObserver = UIKeyboard.Notifications.ObserveDidHide(KeyboardDidHide);
					}
				} else {
					MTCustomViewEntry vCustomViewEntry = menuGroup.Owner as MTCustomViewEntry;
					if (vCustomViewEntry != null) NavigationTitle = vCustomViewEntry.Name;
				}
			}
		}

		public void HandleDynamic() {
			using (NSObject.CreateAutoreleasePool()) {
				MTFloatingWindow vFw = MTFloatingWindow.SharedInstance;
                // The floating window is resized only while it is in a view hierarchy.
                UpdateViewConstraints();
				if (vFw.Superview != null) {
					vFw.SizeToFit();
				}
			}
		}

		public override void ViewDidAppear(bool animated) {
			using (NSObject.CreateAutoreleasePool()) {
				MTCustomViewEntry vCustomViewEntry = menuGroup.Owner as MTCustomViewEntry;
				if (vCustomViewEntry != null && vCustomViewEntry.IsViewControllerSized) {
					SetNavigationLayout(true);
					// A fixed-size owner gets a non-scrolling table 320 wide and 88 tall plus the
					// navigation bar's height.
					PreferredContentSize = new SizeF(320.0f, 88.0f + base.NavigationController.NavigationBar.Frame.Size.Height);
				} else {
					SetNavigationLayout(false);
				}
			}
		}

		private void KeyboardDidShow(object aSource, UIKeyboardEventArgs aEvent) {
			using (NSObject.CreateAutoreleasePool()) {
				Layout.Current.LayoutView(View, ScreenTranslator.ScreenTranslatorSingleton.ClientArea);
			}
		}

		private void KeyboardDidHide(object aSource, UIKeyboardEventArgs aEvent) {
			using (NSObject.CreateAutoreleasePool()) {
				Layout.Current.LayoutView(View, ScreenTranslator.ScreenTranslatorSingleton.ClientArea);
				// In a dynamic menu, hiding the keyboard runs AfterAction with no entry, so the
				// popover is dismissed without an entry check.
				if (dynamic) AfterAction(null);
			}
		}

		/// <summary>
		/// For owned or sizeable menus, a timer set to 100 calls this again until the table's
		/// content height stops changing; for example a height of 300, then 340, then 340 stops on
		/// the third run. Other menus just reload.
		/// </summary>
		public void ResizeCallback() {
			if (menuGroup.Owner != null || sizeable) {
				if (resizeTimer == null) resizeTimer = MTTimer.Create(ResizeCallback).Start(100);
				resizeTimer.Reset();
				float vLastHeight = 0;
				if (TableView != null) {
					vLastHeight = TableView.ContentSize.Height;
					CalculateHeight();
				}

				if (TableView == null || TableView.ContentSize.Height == vLastHeight) {
					resizeTimer.Stop();
				}

				if (TableView != null) MainThread.Execute(TableView.ReloadData);
			} else {
				TableView.ReloadData();
			}
		}

		/// <summary>
		/// Removes the keyboard observers added in ViewWillAppear so they are not registered twice
		/// on the next appearance.
		/// </summary>
		public override void ViewWillDisappear(bool animated) {
			if (keyboardShowObserver != null) {
				NSNotificationCenter.DefaultCenter.RemoveObserver(keyboardShowObserver);
				keyboardShowObserver = null;
			}
			if (keyboardHideObserver != null) {
				NSNotificationCenter.DefaultCenter.RemoveObserver(keyboardHideObserver);
				keyboardHideObserver = null;
			}
		}

		/// <summary>
		/// Subclasses override it to resize; the resize loop compares the height before and after
		/// this call.
		/// </summary>
		public virtual void CalculateHeight() {}

		public static void RegisterHandler(MenuEntryHandler aHandler) {
			// A handler for a type name already registered replaces the earlier one.
			handlers[aHandler.TypeHandled] = aHandler;
		}
	}
}
