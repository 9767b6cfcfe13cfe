namespace Meltetix.MonoTouch.Views {
	using global::MonoTouch.UIKit;

	/// <summary>
	/// The navigation controller of the app's screens.
	/// </summary>
	public class MTNavigationController : UINavigationController {
		public MTNavigationController(UIViewController aRootController)
			: base(aRootController) {}
	}
}
