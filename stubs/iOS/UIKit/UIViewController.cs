// Stand-in for MonoTouch.UIKit.UIViewController, UINavigationController, UINavigationItem,
// UINavigationBar and UITableViewController: a controller loads its view on first use (LoadView
// then ViewDidLoad), at the latest before it appears, and keeps its navigation controller and the
// controller it presents. A presented controller's view covers the presenter's window; a
// navigation controller shows its bar and its top controller's view, and passes on appearing and
// disappearing to that controller. A tap on the left or right third of a navigation bar hits the
// top item's left or right bar button item; an item made with a view shows that view on the bar,
// which takes the taps. The device stays in portrait, so rotation callbacks are only there to be
// overridden.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MonoTouch.Foundation;

namespace MonoTouch.UIKit
{
	public class UIViewController : UIResponder
	{
		private UIView view;
		private UINavigationItem navigationItem;
		private UINavigationController navigationController;

		public UIView View
		{
			get {
				if (view == null) {
					LoadView();
					if (view == null)
						View = new UIView(UIScreen.MainScreen.ApplicationFrame);
					ViewDidLoad();
				}
				return view;
			}
			set {
				if (view != null)
					view.ViewController = null;
				view = value;
				if (value != null)
					value.ViewController = this;
			}
		}

		public override UIResponder NextResponder { get { return view != null ? view.Superview : null; } }

		public bool IsViewLoaded { get { return view != null; } }

		public virtual void LoadView() { }
		public virtual void ViewDidLoad() { }
		public virtual void ViewWillAppear(bool animated) { }
		public virtual void ViewDidAppear(bool animated) { }
		public virtual void ViewWillDisappear(bool animated) { }
		public virtual void ViewDidDisappear(bool animated) { }
		public virtual void DidReceiveMemoryWarning() { }
		public virtual void UpdateViewConstraints() { }

		public virtual void WillRotate(UIInterfaceOrientation toInterfaceOrientation, double duration) { }
		public virtual void DidRotate(UIInterfaceOrientation fromInterfaceOrientation) { }
		public virtual void DidAnimateFirstHalfOfRotation(UIInterfaceOrientation toInterfaceOrientation) { }

		public UIInterfaceOrientation InterfaceOrientation { get { return UIInterfaceOrientation.Portrait; } }

		private string title;

		public string Title
		{
			get { return title; }
			set {
				title = value;
				if (navigationItem != null)
					navigationItem.Title = value;
			}
		}

		public SizeF PreferredContentSize { get; set; }

		/// <summary>The items for the navigation controller's toolbar (kept; the toolbar is not drawn).</summary>
		public UIBarButtonItem[] ToolbarItems { get; set; }

		public bool Editing { get; private set; }

		public virtual void SetEditing(bool editing, bool animated) { Editing = editing; }

		public UINavigationItem NavigationItem
		{
			get { return navigationItem ?? (navigationItem = new UINavigationItem { Title = Title }); }
		}

		/// <summary>The navigation controller this controller or one of its parents is in.</summary>
		public UINavigationController NavigationController
		{
			get { return navigationController ?? (ParentViewController != null ? ParentViewController.NavigationController : null); }
			internal set { navigationController = value; }
		}

		internal UIViewController ParentViewController { get; set; }

		/// <summary>True while a pop tells this controller that it disappears.</summary>
		public bool IsMovingFromParentViewController { get; internal set; }
		public UIViewController PresentedViewController { get; private set; }
		public UIViewController PresentingViewController { get; private set; }

		public void PresentViewController(UIViewController aController, bool aAnimated, Action aCompletion)
		{
			PresentedViewController = aController;
			aController.PresentingViewController = this;
			UIView vView = aController.View;
			aController.ViewWillAppear(aAnimated);
			UIWindow vWindow = IsViewLoaded ? view.Window : null;
			if (vWindow != null) {
				vView.Frame = vWindow.Bounds;
				vWindow.AddSubview(vView);
			}
			aController.ViewDidAppear(aAnimated);
			if (aCompletion != null)
				aCompletion();
		}

		public void PresentModalViewController(UIViewController aController, bool aAnimated)
		{
			PresentViewController(aController, aAnimated, null);
		}

		/// <summary>Dismisses the controller this one presents, or else this one from its presenter.</summary>
		public void DismissViewController(bool aAnimated, Action aCompletion)
		{
			UIViewController vPresenter = PresentedViewController != null ? this : PresentingViewController;
			if (vPresenter != null) {
				UIViewController vPresented = vPresenter.PresentedViewController;
				vPresented.ViewWillDisappear(aAnimated);
				if (vPresented.IsViewLoaded)
					vPresented.View.RemoveFromSuperview();
				vPresenter.PresentedViewController = null;
				vPresented.PresentingViewController = null;
				vPresented.ViewDidDisappear(aAnimated);
			}
			if (aCompletion != null)
				aCompletion();
		}

		public void DismissModalViewControllerAnimated(bool aAnimated)
		{
			DismissViewController(aAnimated, null);
		}

		public virtual void ShowDetailViewController(UIViewController aController, NSObject aSender)
		{
			PresentViewController(aController, true, null);
		}
	}

	public class UINavigationItem : NSObject
	{
		public string Title { get; set; }
		public UIBarButtonItem LeftBarButtonItem { get; set; }
		public UIBarButtonItem[] LeftBarButtonItems { get; set; }
		public UIBarButtonItem RightBarButtonItem { get; set; }
	}

	public class UINavigationBar : UIView
	{
		public UINavigationBar(RectangleF aFrame) : base(aFrame) { }

		internal UINavigationItem TopItem { get; set; }

		internal override string ScreenText
		{
			get {
				if (TopItem == null)
					return null;
				return (TopItem.LeftBarButtonItem != null ? TopItem.LeftBarButtonItem.Title + " | " : "") + TopItem.Title
					+ (TopItem.RightBarButtonItem != null ? " | " + TopItem.RightBarButtonItem.Title : "");
			}
		}

		/// <summary>The top item's left and right items made with a view show that view at the bar's left and right ends.</summary>
		public override void LayoutSubviews()
		{
			foreach (UIView vView in Subviews)
				vView.RemoveFromSuperview();
			if (TopItem == null)
				return;
			foreach (UIBarButtonItem vItem in new[] { TopItem.LeftBarButtonItem, TopItem.RightBarButtonItem })
				if (vItem != null && vItem.CustomView != null) {
					SizeF vSize = vItem.CustomView.Frame.Size;
					vItem.CustomView.Frame = new RectangleF(vItem == TopItem.LeftBarButtonItem ? 8 : Bounds.Width - 8 - vSize.Width, (Bounds.Height - vSize.Height) / 2, vSize.Width, vSize.Height);
					AddSubview(vItem.CustomView);
				}
		}

		/// <summary>A tap on the left or right third of the bar hits the item there.</summary>
		public override void TouchesEnded(NSSet touches, UIEvent evt)
		{
			var vTouch = (UITouch)touches.AnyObject;
			if (TopItem == null || vTouch == null)
				return;
			float vX = vTouch.LocationInView(this).X;
			UIBarButtonItem vItem = vX < Bounds.Width / 3 ? TopItem.LeftBarButtonItem : vX > Bounds.Width * 2 / 3 ? TopItem.RightBarButtonItem : null;
			if (vItem != null)
				vItem.Tap();
		}
	}

	public class UINavigationController : UIViewController
	{
		private readonly List<UIViewController> controllers = new List<UIViewController>();

		public UINavigationController() { }

		public UINavigationController(UIViewController aRootController)
		{
			Adopt(aRootController);
		}

		private readonly UINavigationBar navigationBar = new UINavigationBar(new RectangleF(0, 0, UIScreen.MainScreen.Bounds.Width, 44));

		public UINavigationBar NavigationBar { get { return navigationBar; } }

		private bool NavigationBarHidden { get; set; }

		public UIViewController TopViewController { get { return controllers.LastOrDefault(); } }

		/// <summary>The top controller last told that it appeared, and not yet that it disappeared.</summary>
		private UIViewController appeared;

		/// <summary>As UIKit does, appearing and disappearing are passed on to the top controller (unless its first load, a push or a pop told it already).</summary>
		public override void ViewWillAppear(bool animated)
		{
			if (TopViewController != appeared)
				TopViewController.ViewWillAppear(animated);
		}

		public override void ViewDidAppear(bool animated)
		{
			if (TopViewController != appeared)
				(appeared = TopViewController).ViewDidAppear(animated);
		}

		public override void ViewWillDisappear(bool animated)
		{
			if (appeared != null)
				appeared.ViewWillDisappear(animated);
		}

		public override void ViewDidDisappear(bool animated)
		{
			if (appeared != null)
				appeared.ViewDidDisappear(animated);
			appeared = null;
		}

		public override void LoadView()
		{
			View = new UILayoutContainerView(this, UIScreen.MainScreen.ApplicationFrame);
			View.AddSubview(navigationBar);
			ShowTop();
		}

		public void PushViewController(UIViewController aController, bool aAnimated)
		{
			UIViewController vOld = TopViewController;
			if (vOld != null)
				vOld.ViewWillDisappear(aAnimated);
			Adopt(aController);
			if (IsViewLoaded)
				ShowTop();
			if (vOld != null)
				vOld.ViewDidDisappear(aAnimated);
		}

		public UIViewController PopViewControllerAnimated(bool aAnimated)
		{
			if (controllers.Count < 2)
				return null;
			UIViewController vOld = TopViewController;
			vOld.IsMovingFromParentViewController = true;
			vOld.ViewWillDisappear(aAnimated);
			controllers.Remove(vOld);
			vOld.NavigationController = null;
			vOld.ParentViewController = null;
			if (IsViewLoaded)
				ShowTop();
			vOld.ViewDidDisappear(aAnimated);
			vOld.IsMovingFromParentViewController = false;
			return vOld;
		}

		public void SetNavigationBarHidden(bool aHidden, bool aAnimated)
		{
			NavigationBarHidden = aHidden;
			if (IsViewLoaded)
				View.SetNeedsLayout();
		}

		private void Adopt(UIViewController aController)
		{
			controllers.Add(aController);
			aController.NavigationController = this;
			aController.ParentViewController = this;
		}

		/// <summary>The top controller's view replaces the one shown below the bar.</summary>
		private void ShowTop()
		{
			foreach (UIView vView in View.Subviews)
				if (vView != NavigationBar)
					vView.RemoveFromSuperview();
			UIViewController vTop = TopViewController;
			NavigationBar.TopItem = vTop != null ? vTop.NavigationItem : null;
			if (vTop == null)
				return;
			UIView vTopView = vTop.View;
			vTop.ViewWillAppear(false);
			View.AddSubview(vTopView);
			Arrange();
			vTop.ViewDidAppear(false);
			appeared = vTop;
		}

		private void Arrange()
		{
			RectangleF vBounds = View.Bounds;
			NavigationBar.Hidden = NavigationBarHidden;
			NavigationBar.Frame = new RectangleF(0, 0, vBounds.Width, 44);
			NavigationBar.SetNeedsLayout();
			float vTop = NavigationBarHidden ? 0 : 44;
			if (TopViewController != null)
				TopViewController.View.Frame = new RectangleF(0, vTop, vBounds.Width, vBounds.Height - vTop);
		}

		private sealed class UILayoutContainerView : UIView
		{
			private readonly UINavigationController owner;

			public UILayoutContainerView(UINavigationController aOwner, RectangleF aFrame) : base(aFrame) { owner = aOwner; }

			public override void LayoutSubviews() { owner.Arrange(); }
		}
	}

	public class UITableViewController : UIViewController
	{
		private readonly UITableViewStyle style;

		public UITableViewController() : this(UITableViewStyle.Plain) { }

		public UITableViewController(UITableViewStyle aStyle) { style = aStyle; }

		public UITableView TableView
		{
			get { return (UITableView)View; }
			set { View = value; }
		}

		public override void LoadView()
		{
			View = new UITableView(UIScreen.MainScreen.ApplicationFrame, style);
		}

		/// <summary>As UIKit does, the table loads its rows the first time it appears.</summary>
		public override void ViewWillAppear(bool animated)
		{
			TableView.ReloadIfNeverLoaded();
		}
	}
}
