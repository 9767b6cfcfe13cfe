namespace Meltetix.MonoTouch {
	using global::MonoTouch.UIKit;

	/// <summary>
	/// What is on the screen.
	/// </summary>
	public static class ScreenSize {
		/// <summary>
		/// The controller shown on top: the key window's root or the last controller presented
		/// over it.
		/// </summary>
		public static UIViewController TopMostController() {
			UIViewController vController = UIApplication.SharedApplication.KeyWindow.RootViewController;
			while (vController.PresentedViewController != null) vController = vController.PresentedViewController;
			return vController;
		}
	}
}
