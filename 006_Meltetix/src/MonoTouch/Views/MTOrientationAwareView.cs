namespace Meltetix.MonoTouch.Views {
	using System.Drawing;
	using global::MonoTouch.UIKit;

	/// <summary>
	/// A view that lays itself out again for the interface orientation its controller reports.
	/// </summary>
	public class MTOrientationAwareView : UIView {
		private UIInterfaceOrientation orientation = UIInterfaceOrientation.Portrait;

		public MTOrientationAwareView(RectangleF aFrame)
			: base(aFrame) {}

		public UIInterfaceOrientation Orientation {
			get { return orientation; }
			set {
				if (orientation == value) return;
				orientation = value;
				SetNeedsLayout();
			}
		}
	}
}
