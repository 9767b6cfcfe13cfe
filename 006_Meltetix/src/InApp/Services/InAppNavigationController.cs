namespace Meltetix.InApp.Services {
	using global::MonoTouch.UIKit;

	/// <summary>
	/// The navigation controller the in-app screens are shown in; the application presents from
	/// the controller on top of it.
	/// </summary>
	public class InAppNavigationController : UINavigationController {
		public UIViewController CurrentController {
			get { return TopViewController; }
		}
	}
}
