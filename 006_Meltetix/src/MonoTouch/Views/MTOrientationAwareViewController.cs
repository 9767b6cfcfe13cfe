namespace Meltetix.MonoTouch.Views {
	using global::MonoTouch.UIKit;

	/// <summary>
	/// A controller that tells its orientation-aware view the interface orientation after each
	/// rotation.
	/// </summary>
	public class MTOrientationAwareViewController : UIViewController {
		public override void DidRotate(UIInterfaceOrientation fromInterfaceOrientation) {
			MTOrientationAwareView vView = View as MTOrientationAwareView;
			if (vView != null) vView.Orientation = InterfaceOrientation;
		}
	}
}
