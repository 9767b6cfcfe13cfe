namespace Meltetix.MonoTouch.Views {
	using global::MonoTouch.UIKit;

	/// <summary>
	/// A screen that starts with the given toolbar items and can be kept from rotating.
	/// </summary>
	public class MTAutoscrollingViewController : MTBasicViewController {
		public MTAutoscrollingViewController(UIBarButtonItem[] aToolbarItems) {
			ReplaceToolBarItems(aToolbarItems);
			Autorotate = true;
		}

		/// <summary>
		/// The controller whose tab choices this screen follows.
		/// </summary>
		public UIViewController TabDelegateMirror { get; set; }

		public bool Autorotate { get; set; }

		/// <summary>
		/// What the screen's view is shown in, or null while it is not shown.
		/// </summary>
		public UIView Superview {
			get { return IsViewLoaded ? View.Superview : null; }
		}
	}
}
