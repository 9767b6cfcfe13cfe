namespace Meltetix.MonoTouch.Views {
	using System.Drawing;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// The navigation stack of menus that floats over the app when no popover holds them; one is
	/// shared by the whole app. Where a view is wanted it stands for its own view.
	/// </summary>
	public class MTFloatingWindow : UINavigationController {
		private static readonly MTFloatingWindow sharedInstance = new MTFloatingWindow();

		public static MTFloatingWindow SharedInstance {
			get { return sharedInstance; }
		}

		public UIView Superview {
			get { return View.Superview; }
		}

		/// <summary>
		/// Takes the size the top controller prefers, below the navigation bar.
		/// </summary>
		public void SizeToFit() {
			if (TopViewController == null) return;
			SizeF vSize = TopViewController.PreferredContentSize;
			View.Frame = new RectangleF(View.Frame.Location, new SizeF(vSize.Width, vSize.Height + NavigationBar.Frame.Height));
		}

		/// <summary>
		/// Takes away the messages shown over the menus.
		/// </summary>
		public void Clear() {
			foreach (UIView vView in View.Subviews)
				if (vView is SlideOutMessageView) vView.RemoveFromSuperview();
		}

		public static implicit operator UIView(MTFloatingWindow aWindow) {
			return aWindow.View;
		}
	}
}
