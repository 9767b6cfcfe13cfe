namespace Meltetix.MonoTouch {
	using global::MonoTouch.UIKit;

	/// <summary>
	/// What the whole app shares: the controller at the root of its screens, which the app's
	/// delegate sets when it makes it.
	/// </summary>
	public class AppContext {
		private static readonly AppContext instance = new AppContext();

		public static AppContext Instance {
			get { return instance; }
		}

		public UIViewController RootController { get; set; }
	}
}
