// Stand-in for MonoTouch.UIKit.UISplitViewController (and its delegate and event arguments),
// UIPopoverController and UIPopoverControllerDelegate. The split view always shows both panes,
// the master 320 points wide at the left. A presented popover shows its content controller's view
// in the key window next to the anchor, with the popover's content size; Dismiss takes it away
// without raising DidDismiss, as UIKit does for a dismiss from code.
using System;
using System.Drawing;
using MonoTouch.Foundation;

namespace MonoTouch.UIKit
{
	public class UISplitViewControllerDelegate : NSObject
	{
		public virtual void WillHideViewController(UISplitViewController svc, UIViewController aViewController, UIBarButtonItem barButtonItem, UIPopoverController pc) { }
		public virtual void WillShowViewController(UISplitViewController svc, UIViewController aViewController, UIBarButtonItem button) { }
		public virtual void WillPresentViewController(UISplitViewController svc, UIPopoverController pc, UIViewController aViewController) { }
	}

	public class UISplitViewHideEventArgs : EventArgs
	{
		public UIBarButtonItem BarButtonItem { get; private set; }
	}

	public class UISplitViewShowEventArgs : EventArgs
	{
	}

	public class UISplitViewPresentEventArgs : EventArgs
	{
		public UIPopoverController PopoverController { get; private set; }
	}

	public class UISplitViewController : UIViewController
	{
		private UIViewController[] viewControllers = new UIViewController[0];
		private readonly UIBarButtonItem displayModeButtonItem = new UIBarButtonItem(UIBarButtonSystemItem.Done);

		public UISplitViewControllerDelegate Delegate { get; set; }

		public UIBarButtonItem DisplayModeButtonItem { get { return displayModeButtonItem; } }

		/// <summary>The master and the detail controller.</summary>
		public UIViewController[] ViewControllers
		{
			get { return viewControllers; }
			set {
				foreach (UIViewController vOld in viewControllers)
					if (vOld.IsViewLoaded)
						vOld.View.RemoveFromSuperview();
				viewControllers = value;
				foreach (UIViewController vController in value)
					vController.ParentViewController = this;
				if (IsViewLoaded)
					Arrange();
			}
		}

		public override void LoadView()
		{
			View = new UILayoutContainerView(this, UIScreen.MainScreen.ApplicationFrame);
			Arrange();
		}

		/// <summary>The controller replaces the detail pane.</summary>
		public override void ShowDetailViewController(UIViewController aController, NSObject aSender)
		{
			ViewControllers = new[] { viewControllers.Length > 0 ? viewControllers[0] : null, aController };
		}

		private void Arrange()
		{
			RectangleF vBounds = View.Bounds;
			for (int i = 0; i < viewControllers.Length; i++) {
				if (viewControllers[i] == null)
					continue;
				UIView vPane = viewControllers[i].View;
				vPane.Frame = i == 0 ? new RectangleF(0, 0, 320, vBounds.Height) : new RectangleF(321, 0, vBounds.Width - 321, vBounds.Height);
				if (vPane.Superview != View)
					View.AddSubview(vPane);
			}
		}

		private sealed class UILayoutContainerView : UIView
		{
			private readonly UISplitViewController owner;

			public UILayoutContainerView(UISplitViewController aOwner, RectangleF aFrame) : base(aFrame) { owner = aOwner; }

			public override void LayoutSubviews() { owner.Arrange(); }
		}
	}

	public class UIPopoverControllerDelegate : NSObject
	{
	}

	public class UIPopoverController : NSObject
	{
		public UIPopoverController(UIViewController aContentViewController)
		{
			ContentViewController = aContentViewController;
			PopoverContentSize = new SizeF(320, 1100);
		}

		private UIViewController ContentViewController { get; set; }
		public UIPopoverControllerDelegate Delegate { get; set; }
		public SizeF PopoverContentSize { get; set; }
		public bool PopoverVisible { get; private set; }

		/// <summary>Raised when the user dismisses the popover.</summary>
		public event EventHandler DidDismiss;

		public void PresentFromRect(RectangleF aRect, UIView aView, bool aAnimated)
		{
			PresentFromRect(aRect, aView, UIPopoverArrowDirection.Any, aAnimated);
		}

		public void PresentFromRect(RectangleF aRect, UIView aView, UIPopoverArrowDirection aArrowDirections, bool aAnimated)
		{
			PointF vAnchor = aView.ConvertPointToView(new PointF(aRect.X, aRect.Bottom), null);
			Present(aView.Window, vAnchor, aAnimated);
		}

		public void PresentFromBarButtonItem(UIBarButtonItem aItem, bool aAnimated)
		{
			PresentFromBarButtonItem(aItem, UIPopoverArrowDirection.Any, aAnimated);
		}

		/// <summary>Bar items keep no place of their own: the popover hangs below the window's top bar.</summary>
		public void PresentFromBarButtonItem(UIBarButtonItem aItem, UIPopoverArrowDirection aArrowDirections, bool aAnimated)
		{
			// Unlike UIKit, which anchors the popover to the bar item and heeds the arrow
			// directions, this stub ignores both.
			Present(UIApplication.SharedApplication.KeyWindow, new PointF(0, 44), aAnimated);
		}

		public void Dismiss(bool aAnimated)
		{
			if (!PopoverVisible)
				return;
			ContentViewController.ViewWillDisappear(aAnimated);
			ContentViewController.View.RemoveFromSuperview();
			PopoverVisible = false;
			ContentViewController.ViewDidDisappear(aAnimated);
		}

		private void Present(UIWindow aWindow, PointF aAnchor, bool aAnimated)
		{
			UIView vContent = ContentViewController.View;
			vContent.Frame = new RectangleF(aAnchor, PopoverContentSize);
			ContentViewController.ViewWillAppear(aAnimated);
			if (aWindow != null)
				aWindow.AddSubview(vContent);
			PopoverVisible = true;
			ContentViewController.ViewDidAppear(aAnimated);
		}
	}
}
